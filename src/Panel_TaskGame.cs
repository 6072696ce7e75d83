/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_TaskGame : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }
}
