/*
 * Loads the bundled level list once, plus the downloaded extra levels when present, and returns a
 * level by number from the matching list.
 */
using UnityEngine;
using JsonFx.Json;
using System.IO;

public class Levels : MonoBehaviour {

	private static LevelInfo[] levels;
	private static LevelInfo[] extraLevels;
    /// <summary>
    /// Numbers above this are looked up only in the downloaded list, and numbers up to it only in
    /// the bundled one.
    /// </summary>
    private static int inPackageLevelCount = 100;

	static Levels()
	{
		levels = JsonReader.Deserialize<LevelInfo[]>(Resources.Load<TextAsset>("Levels").text);

        // Read once, when the class is first used; a file written after that is not seen during
        // the same run.
        if (File.Exists(Application.persistentDataPath + "/newLevels.txt"))
        {
            extraLevels = JsonReader.Deserialize<LevelInfo[]>(File.ReadAllText(Application.persistentDataPath + "/newLevels.txt"));
        }
    }

	public static LevelInfo GetLevel(int number)
	{
        if (number > inPackageLevelCount)
        {
			LevelInfo newLevel = new LevelInfo();
            if (extraLevels != null)
            {
                for (int i = 0; i < extraLevels.Length; i++)
                {
                    // The match compares the stored string with the number's text, so level 101
                    // needs levelNumber "101"; when nothing matches, an empty new LevelInfo is
                    // returned.
                    if (extraLevels[i].levelNumber == number.ToString())
                    {
                        newLevel = extraLevels[i];
                        break;
                    }
                }
            }
            return newLevel;
        }
        else
        {
			LevelInfo newLevel = new LevelInfo();
            
            for (int i = 0; i < levels.Length; i++)
			{
				if(levels[i].levelNumber == number.ToString())
				{
					newLevel = levels[i];
					break;
				}
			}

			return newLevel;
		}
	}

}
