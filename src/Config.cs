/*
 * Holds process-wide settings as statics: server endpoints, session values such as token and uid
 * that other code can overwrite at run time, and fixed tunables. Const fields such as VERSION,
 * which RequestGameMsg writes into every header, are copied into referencing code at compile time,
 * so changing them needs callers rebuilt.
 */
using System;

public class Config
{
    public static String loginURL = "http://accounts.example/createAccount.do";
    public static String gameURL = "http://203.0.113.20:8080/sample-love-game/facade";
    public static String downLoadURL = "http://downloads.example";
    public static String runningURL = "";
    public static string token = "0";
    public static long ptime;
    public static long uid = 0L;
    public static int type = 0;
    public const string TEXT_PLAYER = "user_hp11";
    public static int channelid = 1000;
    public static string appid = "0";
    public const string VERSION = "za0001";
    public static float HEART_BEAT_RATE = 3f;

    public const string ServerIP = "203.0.113.10";
    public const string ServerPort = "9093";

    public static int TaskBuyTiLiUseDiamond = 20;
    public static int TaskBuyStaminaUseDiamond = 20;

    public static float GameVideoSize_finger = 1.1f;
    public static float GameVideoSize_coin = 2;
    public static float GameVideoSize_dice = 1.36f;
    public static float GameInitTime = 0.8f;
    public static float GameHideTime = 0.6f;
}
