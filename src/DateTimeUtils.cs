/*
 * Keeps one static game clock, appTime, that is seeded from a server millisecond timestamp by
 * initDefaultDateTime and then advanced every frame in Update. Alongside it are static helpers
 * that convert between DateTime and millisecond counts measured from 1970-01-01 in local time,
 * which the comparison and isNewDay methods rely on. Awake publishes the component as instance.
 * Because appTime is static, every reader sees the same clock. That clock stays at its default
 * value until initDefaultDateTime runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DateTimeUtils : MonoBehaviour
{
    public static DateTimeUtils instance;
    Text timeTxt;

    Button Btn;
    Button Btn1;

    DateTime dTime;

	public static DateTime appTime;

    private void Awake()
    {
        instance = this;
    }

    void OnClick()
    {
        //保存记录时间戳	
        dTime = appTime;
        Debug.Log("记录时间戳 " + dTime.ToString("yyyy-MM-dd HH:mm:ss"));
    }

    void diff()
    {
        Debug.Log("reset datetime");
        int t = compareDateTimeDifferSeconds(dTime);
        //显示相差多少秒
        string str = "初始时间:" + appTime.ToString("yyyy-MM-dd HH:mm:ss") + "  \n";
        str += "相差" + t + "秒 \n";
        str += "相差" + t / 60 + "分 \n";
        str += "相差" + t / 60 / 60 + "小时";
        timeTxt.text = str;
    }

    // 使用游戏服务器同步过来的时间初始化出正确的时间
    // appStartLongMillis 应用程序开始运行时的时间戳
    public void initDefaultDateTime(long appStartLongMillis)
    {
        Debug.Log("DateTimeUtils init " + appStartLongMillis);
		// The parsed 1970-01-01 value has Kind Unspecified, so ToLocalTime treats it as UTC. The
		// integer division drops milliseconds, so 1500 adds 1 second.
		appTime = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"))
            .AddSeconds(appStartLongMillis / 1000).ToLocalTime();
    }

    // Use this for initialization
    void Start()
    {

    }

    //计算传进来的时间和游戏系统中的时间差距多少秒
    public int compareDateTimeDifferSeconds(DateTime beforeDateTime)
    {
		// The result is appTime minus the argument, so it is positive when the argument is
		// earlier. The long overload below subtracts in the other order.
		TimeSpan span = appTime - beforeDateTime.ToLocalTime();
        return (int)span.TotalSeconds;
    }

    //计算传进来的时间和游戏系统中的时间差距多少秒
    public int compareDateTimeDifferSeconds(long _time)
    {
		DateTime  beforeDateTime = ConvertLongDateTime(_time);
        // The result is the stamp minus appTime, so it is positive when the stamp lies after the
        // game clock.
        TimeSpan span = beforeDateTime.ToLocalTime() - appTime;
        return (int)span.TotalSeconds;
    }

    // 获取游戏当前的时间
    public System.DateTime getCurrentDateTime()
    {
        return appTime;
    }

    // 获取游戏当前的时间
    public long getCurrentDateTimeLong()
    {
        return ConvertDataTimeLong(appTime);
    }

    // 获取游戏当前的时间
    public static long getCurrentDateTimeLongStatic()
    {
        return ConvertDataTimeLong(appTime);
    }

    // Update is called once per frame
    void Update()
    {
        float fTime = Time.unscaledDeltaTime;
		// Unscaled delta keeps the clock running while timeScale is 0. A 0.016 s frame adds 160000
		// ticks.
		appTime = appTime.AddTicks((long)(fTime * TimeSpan.TicksPerSecond));
    }

    /// <summary>  
    /// 日期转换成时间戳Timestamp（单位：毫秒）  
    /// </summary>  
    /// <param name="dt">日期</param>  
    /// <returns></returns>  
    public static long ConvertDataTimeLong(DateTime dt)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        TimeSpan toNow = dt.Subtract(startTime);
        long timeStamp = toNow.Ticks;
        // Dropping the last four digits divides the tick count by 10000 and gives milliseconds.
        // For example, 12345678 ticks becomes 1234.
        timeStamp = long.Parse(timeStamp.ToString().Substring(0, timeStamp.ToString().Length - 4));
        return timeStamp;
    }

    public static DateTime ConvertLongDateTime(long d)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending "0000" multiplies by 10000, turning milliseconds into ticks. For example, 1500
        // becomes 15000000 ticks, which is 1.5 s, added to the local epoch.
        long lTime = long.Parse(d + "0000");
        TimeSpan toNow = new TimeSpan(lTime);
        return startTime.Add(toNow);
    }

    /// <summary>
    /// Returns true only when the stamp's year, month and day come strictly before appTime's,
    /// compared in that order. Day 31 of month 12 against day 1 of month 1 of the next year is true
    /// at the year test. A same-day or later stamp gives false.
    /// </summary>
    public static bool isNewDay(long _buyTime)
    {
        DateTime buyTime = ConvertLongDateTime(_buyTime);

        Debug.Log(string.Empty + buyTime + " " + appTime);
        Debug.Log(string.Empty + buyTime.Day + " " + appTime.Day);

        if (buyTime.Year < appTime.Year)
        {
            return true;
        }
        else if (buyTime.Year == appTime.Year)
        {
            if (buyTime.Month < appTime.Month)
            {
                return true;
            }
            else if (buyTime.Month == appTime.Month)
            {
                if (buyTime.Day < appTime.Day)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

}
