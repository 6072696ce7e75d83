/*
 * Thin wrappers over LitJson's JsonMapper.
 */
using System;
using LitJson;
using UnityEngine;

class JsonParser
{
    public static String ToString(object obj)
    {
        return JsonMapper.ToJson(obj);
    }

    /// <summary>
    /// Never throws on bad JSON. It logs the message and stack trace and returns default(T), which
    /// is null for classes and 0 for numbers, so callers must check the result.
    /// </summary>
    public static T ToObject<T>(string str)
    {
        T entity = default(T);
        try
        {
            entity = CheckResult<T>(str);
        }
        catch (Exception e)
        {
            Debug.LogError("Json To Object Err: " + e.Message);
            Debug.LogError("Json To Object Err: " + e.StackTrace);
        }
        return entity;
    }

    private static T CheckResult<T>(string str)
    {
        return JsonMapper.ToObject<T>(str);
    }
}
