/*
 * Declares three public enums: selection choice, touch region and mini-game kind.
 */
using UnityEngine;

public enum ChooseType
{
    LuoLi,
    YuJie,
    NvShen
}

public enum TouchType	//控制单张图片的选择方式
{
    FACE,
    HAND,
    LEG,
    CHEST,
}

public enum MiniGameType
{

    JDSTBuGame,
    CoinGame,
    DiceGame

}
