/*
 * Plain data record: id, name, and the stamina, money and type ints. It has three text variants
 * each for win, lose and draw, and a url and stage pair.
 */
using UnityEngine;


public class NewGameData
{
    public int id;
    public string name;
    public int stamina;
    public int money;
    public int type;

    public string win;
    public string win2;
    public string win3;

    public string lose;
    public string lose2;
    public string lose3;

    public string draw;
    public string draw2;
    public string draw3;

    public string url;
    public string stage;
}
