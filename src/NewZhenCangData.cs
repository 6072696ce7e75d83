/*
 * Plain record of one entry: id, type, three int attributes, text, price and name, with url,
 * stage, cover and cd strings.
 */
using UnityEngine;


public class NewZhenCangData
{
    public int id;
    public int type;
    public int charm;
    public int knowledge;
    public int commerce;
    public string text;
    public int price;
    public string name;

    public string url;
    public string stage;
    public string cover;
    public string cd;

}
