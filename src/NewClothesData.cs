/*
 * Plain record of one clothes entry: id and girl ints, a name, three int attributes, two prices
 * and an isBuy flag.
 */
using UnityEngine;


public class NewClothesData
{
    public int id;
    public int girl;
   
    public string name;
    public int charm;
    public int knowledge;
    public int commerce;

    public int money;
    public int diamond;
    
    public bool isBuy;
}
