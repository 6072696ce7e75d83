/*
 * Turns request objects into UTF-8 JSON bodies and posts them through NetManager to the game or
 * login URL from Config, returning the Net handle for the caller to watch. GetDataFromNet decodes
 * a finished Net's bytes back into a string. A static flag records whether a network error has
 * occurred, for other code to read and set.
 */
using UnityEngine;
using System.Text;
using UnityEngine.SceneManagement;

public class NetworkFunc{
	

	private static bool isNetWorkError = false;
	public static bool IsNetWorkError{
		get{
			return isNetWorkError;
		}

		set{
			isNetWorkError = value;
		}
	}

	public static string GetDataFromNet(Net net){

		byte[] data = net.data;
		string response = Encoding.UTF8.GetString(data, 0, data.Length);

		// The response is logged on every platform except WebGL.
		if (Application.platform != RuntimePlatform.WebGLPlayer) {
			Debug.Log ("NetworkFunc --- "+response);
		}

		return response;
	}



	/// <summary>
	/// 游戏网络请求
	/// </summary>
	/// <returns>The net game message.</returns>
	public static Net GetNetGameMsg(RequestGameMsg msg){

		string json = JsonParser.ToString (msg);
		Debug.LogWarning ("json:"+json);
		byte[] data = System.Text.Encoding.UTF8.GetBytes (json);

		return NetManager.Post(Config.gameURL, data);
	}

	/// <summary>
	/// 得到登陆示例信息.
	/// </summary>
	/// <returns>The net login message.</returns>
	public static Net GetNetLoginMsg(Req msg)
	{
		string json = JsonParser.ToString (msg);
		Debug.Log("GetNetLoginMsg url : "+Config.loginURL + " json : "+json);
		byte[] data = System.Text.Encoding.UTF8.GetBytes (json);
		return NetManager.Post (Config.loginURL, data);
	}

}
