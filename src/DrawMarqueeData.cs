/// <summary>
/// Holds one content string and nothing else.
/// </summary>
public class DrawMarqueeData
{
	public string content;
}
