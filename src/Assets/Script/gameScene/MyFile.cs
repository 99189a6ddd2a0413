/*
 * Reads data/maps/<name>.json under the app base directory and returns its text lines in order, or
 * null when the file doesn't exist.
 */
using System.Collections;
using System.IO;

public class MyFile
{
	private string _path = System.AppContext.BaseDirectory + "data";

	/// <summary>
	/// 读取地图文件，按行返回
	/// </summary>
	public ArrayList MyLoadFile(string name)
	{
		string fileName = Path.Combine(_path, "maps", name + ".json");
		if(!File.Exists(fileName))
		{
			return null;
		}
		StreamReader sr = File.OpenText(fileName);
		string line;
		ArrayList arrlist = new ArrayList();
		while((line = sr.ReadLine()) != null)
		{
			arrlist.Add(line);
		}
		sr.Close();
		return arrlist;
	}
}
