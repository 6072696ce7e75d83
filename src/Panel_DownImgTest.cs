// 下载图片
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Downs a large grid of planet images into StreamingAssets one file at a time, resuming partial
/// files and skipping finished ones, while reporting progress through its two delegates.
/// </summary>
public class Panel_DownImgTest : MonoBehaviour 
{
	/// <summary>
	/// Fired after each list entry is finished or skipped; OnClick_Down sets it to
	/// HPonDownComplete, which is what moves the chain on to the next entry.
	/// </summary>
	public delegate void OnDownComplete ();
	public OnDownComplete onDownComplete;

	/// <summary>
	/// Receives the progress text and the fraction written so far after every chunk.
	/// </summary>
	public delegate void OnDown (string _s,float _f);
	public OnDown onDown;

	public List<DownFile> downFileList;
	/// <summary>
	/// Position of the entry being handled in downFileList; it only grows, and the chain stops once
	/// it reaches Count.
	/// </summary>
	private int downIndex = 0;
	private int downMaxIndex = 0;

	public string downInfo;
	/// <summary>
	/// Static, so every instance shares this one progress value.
	/// </summary>
	public static float f_down = 0;

	private string saveFolder = string.Empty;
	private string savePath = string.Empty;
	private string _fileName = string.Empty;

	/// <summary>
	/// Held in fields while FPointDown runs, so only one transfer at a time can use them.
	/// </summary>
	private FileStream fs;
	private Stream ns;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Marks the current entry as done and starts the next one. When the next file already exists,
	/// this calls itself again through onDownComplete, so a run of finished files is skipped in one
	/// nested chain of calls.
	/// </summary>
	public void HPonDownComplete()
	{
		downFileList[downIndex].isDown = true;
		downIndex ++;

		if ( downIndex < downFileList.Count )
		{
			saveFolder = Application.streamingAssetsPath + downFileList[downIndex].downFolder;
			savePath = Application.streamingAssetsPath + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName;

			// An entry whose final file exists from an earlier run is skipped, as for the first.
			if (!File.Exists (savePath))
			{
				Debug.Log ( "===" + downFileList[downIndex].downUrl + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName );
				StartCoroutine(FPointDown (downFileList[downIndex].downUrl + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName,saveFolder, savePath));
			}
			else
			{
				onDownComplete ();
			}
		}
	}

	/// <summary>
	/// Rebuilds the whole list: 99 × 5 × 5 × 2 = 4950 entries. For example, a=3, b=2, c=5, d=1
	/// gives folder "/planet3" and file "3_2_5_1.png", which is fetched from root_Url +
	/// "/planet3/3_2_5_1.png" and saved under streamingAssetsPath + "/planet3/3_2_5_1.png".
	/// </summary>
	public void OnClick_Down()
	{
		onDownComplete = HPonDownComplete;

		string index = string.Empty;

		string root_Url = "http://cdn.example/game/resource/image/planets";
		string root_Folder = "/planet";

		downFileList = new List<DownFile>();
		downIndex = 0;
		downMaxIndex = 0;

		DownFile temp;
		for ( int a = 1 ; a < 100 ; a ++ )
		{
			index = string.Empty + a;
			for ( int b = 1 ; b < 6 ; b ++ )
			{
				for ( int c = 1 ; c < 6 ; c ++ )
				{
					for ( int d = 0 ; d < 2 ; d ++ )
					{
						temp = new DownFile ();
						temp.downUrl = root_Url;
						temp.downFolder = root_Folder + index;
						temp.downFileName = index + "_" + b + "_" + c + "_" + d + ".png";

						Debug.Log ( temp.downFileName );

						temp.isDown = false;
						downMaxIndex ++;
						downFileList.Add (temp);
					}
				}
			}
		}

		saveFolder = Application.streamingAssetsPath + downFileList[downIndex].downFolder;
		savePath = Application.streamingAssetsPath + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName;

		// An entry whose final file already exists is not downloaded again.
		if (!File.Exists (savePath)) 
		{
			Debug.Log ( "===" + downFileList[downIndex].downUrl + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName );
			StartCoroutine(FPointDown (downFileList[downIndex].downUrl + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName,saveFolder, savePath));
		}
		else
		{
			if (onDownComplete != null) 
			{
				onDownComplete ();
			}
		}
	}

	IEnumerator FPointDown(string uri , string _folder , string saveFile)
	{
		// Appending the current time as a query string makes the URL different on each call. The
		// same URL is then used for the HEAD request.
		uri = uri + "?" + DateTime.Now.ToString ();
		HttpWebRequest request;

		try { request = (HttpWebRequest) WebRequest.Create(uri); }
		catch (WebException ex)
		{
			Debug.Log ( "FPointDown WebException " + ex.ToString () );
			if (onDownComplete != null) {
				onDownComplete ();
			}
			yield break;
		}

		// A synchronous HEAD request made on the calling frame; an exception thrown by it is not
		// caught here.
		long countLength = this.GetLength(uri);
		long lStartPos = 0;

		// A leftover .tmp holds the bytes from an earlier, partial run, and its length becomes the
		// resume offset.
		if (File.Exists( saveFile + ".tmp")) 
		{
			
			fs = File.OpenWrite (saveFile + ".tmp"); 
			lStartPos = fs.Length;

			// If the .tmp already holds at least the full length reported by HEAD, no request is
			// made and the file is finished straight away. An unknown length (-1) resumes instead.
			if (countLength >= 0 && countLength - lStartPos <= 0) 
			{
				fs.Close ();
				downInfo = "已下载";
				f_down = 1;

				this.DownComplete (saveFile);
				yield break;
			} 
		
			// OpenWrite leaves the position at 0, so this seek from Current moves it to the end,
			// and new bytes are appended.
			fs.Seek (lStartPos, SeekOrigin.Current);
		}
		else 
		{
			Debug.Log ( "_folder " + _folder );
			if (!Directory.Exists (_folder)) 
			{
				Directory.CreateDirectory (_folder);
			}
			fs = new FileStream (saveFile + ".tmp", FileMode.Create);
		}
			
		if ( lStartPos>0 ) 
		{
			// Asks the server for the bytes from lStartPos onward. The int cast limits the offset
			// to int range.
			request.AddRange ((int)lStartPos);
		}

		// The streams are closed even when the response or a read fails.
		try
		{
			WebResponse hwr = request.GetResponse ();
			ns = hwr.GetResponseStream ();

			// Reads in 8192-byte chunks and yields after each write, so at most one chunk is
			// written per frame. With fs.Length 409600 and countLength 819200, the text reads
			// "400kb/800kb 50%" and f_down is 0.5.
			int len = 8192;
			byte[] nbytes = new byte[len];
			int nReadSize = 0;

			nReadSize = ns.Read(nbytes, 0, len);
			while (nReadSize > 0)
			{
				fs.Write(nbytes, 0, nReadSize);
				nReadSize = ns.Read(nbytes, 0, len);

				downInfo = "正在下载:" + fs.Length / 1024 + "kb/" + countLength / 1024 + "kb " + (int)(((double)fs.Length / (double)countLength) * 100) + "%";
				f_down = (float)fs.Length / (float)countLength;

				if (onDown != null) 
				{
					onDown (downInfo,f_down);
				}
				Debug.Log ( "downInfo " + downInfo + " f_down " + f_down );
				yield return false;
			};
		}
		finally
		{
			if (ns != null) ns.Close();
			fs.Close();
		}

		// Runs only after both streams are closed, so the .tmp file can be renamed.
		this.DownComplete (saveFile);

	}

	public void DownComplete(string saveFile)
	{
		// Renaming only happens here, so a file without the .tmp suffix always marks a finished
		// download.
		File.Move (saveFile + ".tmp", saveFile);

		if (onDownComplete != null) {
			onDownComplete ();
		}
	}

	/// <summary>
	/// Returns the Content-Length from the HEAD response, which is -1 when the server does not
	/// report it.
	/// </summary>
	private long GetLength(string _fileUrl)
	{
		HttpWebRequest fileRequest = (HttpWebRequest)WebRequest.Create(_fileUrl);
		fileRequest.Method = "HEAD";

		Debug.Log ( " " + fileRequest.Method );

		using (HttpWebResponse fileResponse = (HttpWebResponse)fileRequest.GetResponse())
		{
			Debug.Log ( " " + fileResponse.ContentLength );
			return fileResponse.ContentLength;
		}

	}
}
