/*
 * One level: its number, the word to find, a clue and the names of its four pictures, as read from
 * Resources/Levels.json or from the downloaded newLevels.txt.
 */
public class LevelInfo {

	public string levelNumber;
	public string word;
	public string clue;
	public string picture1;
	public string picture2;
	public string picture3;
	public string picture4;
}
