/*
 * A coin fly effect. Init records the begin and end positions and starts a coroutine. The
 * coroutine waits, shows the coin at the start, moves it to a random point near the start and then
 * to the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class Pfb_CoinMoveEffect : MonoBehaviour
{
    public Vector3 v3_begin;
    public Vector3 v3_end;
    public Image img_coin;

    private int coinIndex;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Init(int _index, RectTransform _rtBegin, RectTransform _rtEnd)
    {
        img_coin.gameObject.SetActive(false);
        v3_begin = _rtBegin.position;
        v3_end = _rtEnd.position;

        if (_rtBegin != null)
        {
            StartCoroutine(IE_CoinMove(_index, _rtBegin.position, _rtEnd.position));
        }
    }

    IEnumerator IE_CoinMove(int _index, Vector3 _pBegin, Vector3 _pEnd)
    {
        img_coin.gameObject.SetActive(false);
        // Staggers coins by 0.2 s per index, so index 3 waits 0.6 s.
        yield return new WaitForSeconds(_index * 0.2f);
        img_coin.gameObject.SetActive(true);
        RectTransform _rtCoin = transform.GetComponent<RectTransform>();
        _rtCoin.position = _pBegin;
        float f_random = 0.3f;
        // Offsets the start by up to 0.3 units on each axis, so each coin takes a slightly
        // different path.
        float _tmpX = _pBegin.x + Random.Range(-f_random, f_random);
        float _tmpY = _pBegin.y + Random.Range(-f_random, f_random);
        Debug.Log("_tmpX " + _tmpX + " _tmpY " + _tmpY);
        Vector3 _rtTmpEnd = new Vector3(_tmpX, _tmpY, 0);
        transform.GetComponent<Animator>().Rebind();
        // DOKill stops any tween still running on this coin before the new moves start.
        _rtCoin.DOKill();
        _rtCoin.DOMove(_rtTmpEnd, 0.4f).OnStepComplete(delegate
        {
            _rtCoin.DOMove(_pEnd, 1.1f).OnStepComplete(delegate
            {
            });
        });
    }
}
