/*
 * Saved status of the game, a plain class: reached section, record, last score and the trophies won, kept
 * one value a line in a text file under Application.persistentDataPath. The caller sizes trofeiStatus
 * before reading; with no file yet the values stay as the caller set them.
 */
using System.Globalization;
using System.IO;
using UnityEngine;

public class SaveAndLoadStatusController {

	public bool[] trofeiStatus;
	public int session;
	public float lastRecord;
	public float lastScore;

	private string fileName = "statusGame.txt";

	public void readDataInfo()
	{
		string path = Path.Combine(Application.persistentDataPath, fileName);
		if(!File.Exists(path))
		{
			return;
		}
		
		string[] lines = File.ReadAllLines(path);
		session = int.Parse(lines[0], CultureInfo.InvariantCulture);
		lastRecord = float.Parse(lines[1], CultureInfo.InvariantCulture);
		lastScore = float.Parse(lines[2], CultureInfo.InvariantCulture);
		int numTrofei = int.Parse(lines[3], CultureInfo.InvariantCulture);
		for(int i = 0; i < numTrofei && i < trofeiStatus.Length; i++)
		{
			trofeiStatus[i] = bool.Parse(lines[4 + i]);
		}
	}
	
	public void saveDataInfo()
	{
		string[] lines = new string[4 + trofeiStatus.Length];
		lines[0] = session.ToString(CultureInfo.InvariantCulture);
		lines[1] = lastRecord.ToString(CultureInfo.InvariantCulture);
		lines[2] = lastScore.ToString(CultureInfo.InvariantCulture);
		lines[3] = trofeiStatus.Length.ToString(CultureInfo.InvariantCulture);
		for(int i = 0; i < trofeiStatus.Length; i++)
		{
			lines[4 + i] = trofeiStatus[i].ToString();
		}
		
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, fileName), lines);
	}
}
