/*
 * Runs the Turkish four-picture word puzzle: it builds each level's answer slots and a grid of
 * letter tiles, checks the player's answer, charges gold for hints and scores a solved level.
 * PlayLevel loads the level for Items.LastLevel and calls SetLevel, which rebuilds slots and tiles
 * and restores letters revealed earlier on that level. Each tile tap goes through
 * TrySelecGivenLetter to CheckComlete, which either ends the level with score and gold or counts a
 * wrong answer. Update runs the hard-mode timer that lifts picture covers. The hint methods read
 * and change the same slots, tiles, counters and Items.LastLevelHarfAc.
 */
using UnityEngine;
using System.Collections;
using VoxelBusters.NativePlugins;
using JsonFx.Json;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class GameControl : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other scripts can reach the single GameControl.
	/// </summary>
	public static GameControl instance;

	public bool playing;

	public DifficultyLevel difficulty;
	public Text difficultyText;

	public LevelInfo levelInfo;

	public Transform selectedParent;

	public GameObject letterObjPrefab;

	/// <summary>
	/// Answer slots in word order, one per letter of the current word; slot i is compared with
	/// character i of the word.
	/// </summary>
	public List<SelectedLetter> selectedLetters= new List<SelectedLetter>();
	/// <summary>
	/// Slot objects hidden by ClearSelectedLetters, reused by SetLevel before any new prefab is
	/// made.
	/// </summary>
	public List<SelectedLetter> poolSelectedLetters= new List<SelectedLetter>();

	public List<GivenLetter> givenLetters;

	public RawImage picture1;
	public RawImage picture2;
	public RawImage picture3;
	public RawImage picture4;

	public Text levelTxt;

	public Transform scaleParent, unScaleParent;

	public GameObject hardKapak1, hardKapak2, hardKapak3;
	public Text hardTimer1, hardTimer2, hardTimer3;

	int hardTimer;

	GameObject scaledPicture;

	public Text correctWordTxt, correctWordShadowTxt;

	public Text toplamSureTxt;

	float levelStartTime;

	public Text acilanResimTxt;
	int acilanResimSayisi;

	public Text acilanHarfTxt;
	int acilanHarfCount;

	public Text elenenHarfTxt;
	int elenenHarfCount;

	public Text yanlisCevapTxt;
	int yanlisCevapCount;

	int puan=1000;
	public Text puanTxt;

	bool ipUcuKullanildi, dogruKelimeKullanildi;

	public Text ipUcuGosterTxt;

	/// <summary>
	/// 29 lower-case Turkish letters used to fill the tiles the word does not occupy.
	/// </summary>
	string turkishChars="abcçdefgğhıijklmnoöprsştuüvyz";


	GameObject go;

	public Animation giftAnim;

	public Text giftCountTxt;

	public System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("tr-TR");

	LevelDownloader levelDownloader;

	bool noGiftGold;

	void Awake(){
		instance = this;
	}
	// Use this for initialization
	void Start () {

		giftAnim.gameObject.SetActive (false);

		if (Items.lastDifficulty) {
			difficulty = DifficultyLevel.zor;
			difficultyText.text = "ZOR";
		} else {
			difficulty = DifficultyLevel.kolay;
			difficultyText.text = "KOLAY";
		}

		levelDownloader = GetComponent<LevelDownloader> ();

	}
	
	// Update is called once per frame
	void Update () {

		// L, K and J act as shortcuts: L shows the level-end panel as if solved and advances
		// LastLevel without scoring, while K and J load a bare level with a fixed word.
		if (Input.GetKeyDown (KeyCode.L)) {

			correctWordTxt.text = correctWordShadowTxt.text = levelInfo.word.ToUpper(culture);

			int levelTime = (int)(Time.time - levelStartTime);

			toplamSureTxt.text = (levelTime / 3600).ToString () +":"+ (levelTime / 60 % 60).ToString () + ":" + (levelTime % 60).ToString ();

			acilanResimTxt.text = acilanResimSayisi.ToString ();
			acilanHarfTxt.text = acilanHarfCount.ToString ();
			elenenHarfTxt.text = elenenHarfCount.ToString ();
			yanlisCevapTxt.text = yanlisCevapCount.ToString ();
			puanTxt.text = puan.ToString ();

			UiControl.instance.SetLevelEndPanel (true);
			playing = false;

			Items.LastLevel++;
		}
		if (Input.GetKeyDown (KeyCode.K)) {

			LevelInfo lev = new LevelInfo ();

			lev.word = "bir";
			lev.levelNumber = "0";

			SetLevel (lev);
		}
		if (Input.GetKeyDown (KeyCode.J)) {

			LevelInfo lev = new LevelInfo ();

			lev.word = "aaabbbccc";
			lev.levelNumber = "0";

			SetLevel (lev);
		}

		// In hard mode one countdown runs at a time, and the covers come off at 10, 20 and 30
		// seconds after the level starts, each adding one to the uncovered picture count.
		if (playing && difficulty == DifficultyLevel.zor) {

			hardTimer = (int)(Time.time - levelStartTime);

			if (hardTimer < 10) {
				hardTimer1.text = (10 - hardTimer).ToString ();
			} else if (hardTimer < 20) {
				hardTimer2.text = (20 - hardTimer).ToString ();
			} else if (hardTimer < 30) {
				hardTimer3.text = (30 - hardTimer).ToString ();
			}

			// The activeSelf check stops the count from rising on every frame while hardTimer
			// stays at 10.
			if (hardTimer == 10 && hardKapak1.activeSelf) {
				hardKapak1.SetActive (false);
				acilanResimSayisi++;
			}
			if (hardTimer == 20 && hardKapak2.activeSelf) {
				hardKapak2.SetActive (false);
				acilanResimSayisi++;
			}
			if (hardTimer == 30 && hardKapak3.activeSelf) {
				hardKapak3.SetActive (false);
				acilanResimSayisi++;
			}
		}

	}

	public void OpenLevel(){

		SoundManager.instance.PlayTouch3Sound ();
		StartCoroutine (PlayLevel ());

		GoogleMobileAdsDemoScript.instance.ShowBanner ();
	}

	/// <summary>
	/// Order matters: tiles and slots must be cleared before new letters are placed, because
	/// placement looks for tiles whose text is empty.
	/// </summary>
	public void SetLevel(LevelInfo levInfo){

		levelInfo = levInfo;

		ClearGivenLetters ();
		ClearSelectedLetters ();
		ClearIstatistics ();

		//harfleri ayarla
		for (int i = 0; i < levelInfo.word.Length; i++) {
			// Takes a pooled slot if one exists, otherwise makes a new one from the prefab.
			if (poolSelectedLetters.Count > 0) {
				//poolden buluyor istersek
				poolSelectedLetters [0].gameObject.SetActive (true);
				poolSelectedLetters [0].InitLetter ();
				poolSelectedLetters [0].GetComponent<RectTransform> ().SetAsLastSibling ();
				selectedLetters.Add (poolSelectedLetters [0]);
				poolSelectedLetters.RemoveAt (0);
			} else {
				//yoksa olusturuyor
				go = Instantiate (letterObjPrefab);
				go.transform.parent = selectedParent;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				go.GetComponent<RectTransform> ().SetAsLastSibling ();

				selectedLetters.Add (go.GetComponent<SelectedLetter> ());
			}

			// Puts each word letter on a random empty tile among the first 12, so the word must be
			// no longer than 12 letters or this loop never finds a free tile.
			int randomInt = UnityEngine.Random.Range (0, 12);

			while (givenLetters [randomInt].letter.text != string.Empty) {
				randomInt = UnityEngine.Random.Range (0, 12);
			}

			givenLetters [randomInt].FillLetter (levelInfo.word.Substring (i, 1).ToUpper (culture));
		}

		for (int i = 0; i < givenLetters.Count; i++) {
			if (givenLetters [i].letter.text == string.Empty) {
				int rand = UnityEngine.Random.Range (0, turkishChars.Length);
				givenLetters [i].FillLetter (turkishChars.Substring (rand, 1).ToUpper(culture));
			}
		}

		//seceneklere gore resimleri belirle
		if (int.Parse (levelInfo.levelNumber) <= Items.LevelCountInPackage) {
			picture1.texture = Resources.Load<Texture2D>(levelInfo.picture1);
			picture2.texture = Resources.Load<Texture2D>(levelInfo.picture2);
			picture3.texture = Resources.Load<Texture2D>(levelInfo.picture3);
			picture4.texture = Resources.Load<Texture2D>(levelInfo.picture4);
		} else {

			levelDownloader.GetImageFromDevice (levelInfo.picture1, (Texture2D sp) => {
				picture1.texture = sp;
			});

			levelDownloader.GetImageFromDevice (levelInfo.picture2, (Texture2D sp) => {
				picture2.texture = sp;
			});

			levelDownloader.GetImageFromDevice (levelInfo.picture3, (Texture2D sp) => {
				picture3.texture = sp;
			});

			levelDownloader.GetImageFromDevice (levelInfo.picture4, (Texture2D sp) => {
				picture4.texture = sp;
			});
		}

		levelTxt.text = levelInfo.levelNumber;

		//bu level icin acilan harf varmi
		//seviye_index-index seklinde tutuluyor
		//level icin acilan harf isaretlerne gore bu harflerim acar
		if (Items.LastLevelHarfAc != string.Empty) {
			// Format is level_index-index; for example "7_3-0" means letters 3 and 0 of level 7
			// were revealed, and they are placed again only when LastLevel is 7.
			if (Items.LastLevelHarfAc.Split ('_').Length > 1) {
				//bu seviye icin musvait harf varmis
				if (Items.LastLevelHarfAc.Split ('_') [0] == Items.LastLevel.ToString ()) {
					string[] harfSirasi = Items.LastLevelHarfAc.Split ('_') [1].Split('-');

					for (int i = 0; i < harfSirasi.Length; i++) {

						for (int j=0; j<givenLetters.Count;j++){
							// Puts the first tile whose text matches that character into the slot
							// and marks it as opened by a joker, so DeselectLetter will not give
							// it back.
							if(givenLetters[j].letter.text == levelInfo.word[int.Parse(harfSirasi[i])].ToString ().ToUpper (culture)){
								givenLetters [j].isOpnedWithJoker = true;

								selectedLetters [int.Parse (harfSirasi [i])].SelectLetter (givenLetters [j]);
								selectedLetters [int.Parse (harfSirasi [i])].gameObject.name="degisti";

								acilanHarfCount++;
								break;
							}
						}
					}
				}
			}
		}
	}

	public IEnumerator PlayLevel () {

		UiControl.instance.SetLevelLoadingPanel (true);

		// When LastLevel runs past the available levels, the last level is replayed and gives no
		// gift gold.
		if (Items.LastLevel > Items.CurrentLevelCount) {
			
			Items.LastLevel=Items.CurrentLevelCount;
			noGiftGold = true;

		} else {
			noGiftGold = false;
		}

		// The short waits give the loading panel time to show before the level is rebuilt.
		levelInfo = Levels.GetLevel (Items.LastLevel);

		yield return new WaitForSeconds (0.35f);

		SetLevel (levelInfo);

		hardKapak1.SetActive (difficulty == DifficultyLevel.zor);
		hardKapak2.SetActive (difficulty == DifficultyLevel.zor);
		hardKapak3.SetActive (difficulty == DifficultyLevel.zor);

		hardTimer1.text = hardTimer2.text = hardTimer3.text = string.Empty;

		// In hard mode one picture starts uncovered and each lifted cover adds one; the final
		// count costs 100 points per picture after the first.
		if (difficulty == DifficultyLevel.zor) {
			acilanResimSayisi = 1;
		} else {
			acilanResimSayisi = 4;
		}

		yield return new WaitForSeconds (0.5f);
		UiControl.instance.SetLevelLoadingPanel(false);

		// A panel is closed only when its y position is below 100.
		if (UiControl.instance.mainPanelAnim.transform.localPosition.y < 100) {
			UiControl.instance.SetMainPanel (false);
		}
		if (UiControl.instance.levelEndPanel.transform.localPosition.y < 100) {
			UiControl.instance.SetLevelEndPanel (false);
		}
			
		yield return new WaitForSeconds (0.35f);

		// The timer starts only after the panels have moved, so loading time does not count toward
		// the score.
		levelStartTime = Time.time;

		playing = true;

		if (Items.IsTutorial) {
			yield return new WaitForSeconds (1.5f);

			UiControl.instance.SetTutorialPopUp (true);

			Items.IsTutorial = false;
		}
	}

	/// <summary>
	/// Hides every slot and moves it to the pool, leaving selectedLetters empty for SetLevel.
	/// </summary>
	private void ClearSelectedLetters(){

		for (int i = 0; i < selectedLetters.Count; i++) {
			selectedLetters [i].gameObject.SetActive (false);
			poolSelectedLetters.Add (selectedLetters [i]);
		}

		selectedLetters.Clear ();
	}

	private void ClearGivenLetters(){

		for (int i = 0; i < givenLetters.Count; i++) {
			givenLetters [i].InitLetter ();
		}
	}

	private void ClearIstatistics(){
		puan = 1000;
		acilanHarfCount = 0;
		elenenHarfCount = 0;
		yanlisCevapCount = 0;

		ipUcuKullanildi = false;
		dogruKelimeKullanildi = false;
	}

	/// <summary>
	/// Puts the tapped tile's letter in the first empty slot and checks the answer; when all slots
	/// are full, nothing happens.
	/// </summary>
	public void TrySelecGivenLetter(GivenLetter gl){

		for (int i = 0; i < selectedLetters.Count; i++) {
			if (selectedLetters [i].letter.text == string.Empty) {
				selectedLetters [i].SelectLetter (gl);

				SoundManager.instance.PlayTusSound ();

				CheckComlete ();
				break;
			}
		}
	}

	/// <summary>
	/// Stops at the first empty slot, so a wrong letter decides the outcome only once every slot is
	/// filled.
	/// </summary>
	public void CheckComlete(){

		bool tamamlandi = true;
		bool dogru = true;

		for (int i = 0; i < selectedLetters.Count; i++) {
			if (selectedLetters [i].letter.text != string.Empty) {
				if (selectedLetters [i].letter.text != levelInfo.word.Substring (i, 1).ToUpper(culture)) {
					dogru = false;
				}
			} else {
				tamamlandi = false;
				break;
			}
		}

		if (tamamlandi && dogru) {

			SoundManager.instance.PlaySolvedSound ();

			correctWordTxt.text = correctWordShadowTxt.text = levelInfo.word.ToUpper(culture);

			int levelTime = (int)(Time.time - levelStartTime);

			// Each part is padded to two digits; 125 seconds shows as 00:02:05.
			toplamSureTxt.text = (levelTime / 3600 < 10 ? "0" + (levelTime / 3600).ToString () : (levelTime / 3600).ToString ()) + ":";
			toplamSureTxt.text += (levelTime / 60 % 60 < 10 ? "0" + (levelTime / 60 % 60).ToString () : (levelTime / 60 % 60).ToString ()) + ":";
			toplamSureTxt.text += levelTime % 60 < 10 ? "0" + (levelTime % 60).ToString () : (levelTime % 60).ToString ();


			acilanResimTxt.text = acilanResimSayisi.ToString ();
			acilanHarfTxt.text = acilanHarfCount.ToString ();
			elenenHarfTxt.text = elenenHarfCount.ToString ();
			yanlisCevapTxt.text = yanlisCevapCount.ToString ();

			// Every step is clamped to 0–1000. Example on easy: 1 eliminated letter, 120 seconds,
			// one wrong answer gives 1000-50=950, 950-120=830, 830-50=780, and gold 5-1=4.
			puan = Mathf.Clamp(puan - elenenHarfCount * 50, 0, 1000);
			puan = Mathf.Clamp(puan - acilanHarfCount * 50, 0, 1000);
			puan = Mathf.Clamp(puan - levelTime, 0, 1000);

			int earnedGold = 5;

			// Using the clue or the full word sets the gold reward to zero; a wrong answer then
			// lowers it to -1, which the earnedGold > 0 test rejects.
			if (ipUcuKullanildi) {
				puan = Mathf.Clamp(puan - 50, 0, 1000);
				earnedGold = 0;
			}
			if (dogruKelimeKullanildi) {
				puan = Mathf.Clamp(puan - 50, 0, 1000);
				earnedGold = 0;
			}
			puan = Mathf.Clamp(puan - yanlisCevapCount * 50, 0, 1000);
			if (yanlisCevapCount > 0) {
				earnedGold--;
			}

			if (difficulty == DifficultyLevel.zor) {
				puan = Mathf.Clamp(puan - (acilanResimSayisi - 1) * 100, 0, 1000);
			}

			puanTxt.text = puan.ToString ();

			GoogleMobileAdsDemoScript.instance.RequestInterstitial ();

			if (earnedGold > 0 && !noGiftGold) {
				StartCoroutine (PlayGiftAnim (earnedGold));
			}

			UiControl.instance.SetLevelEndPanel (true);
			playing = false;
			// Clearing LastLevelHarfAc drops the revealed-letter record, so the next level starts
			// without joker letters.
			Items.LastLevel++;
			Items.LastLevelHarfAc = string.Empty;
		} else if (tamamlandi) {
			SoundManager.instance.PlayWrongSound ();
			yanlisCevapCount++;

			iTween.ShakePosition(UiControl.instance.levelPanel,new Vector3(3,2,0),0.75f);

			// A full but wrong answer stays in the slots; only the colour and a shake signal it.
			for (int i = 0; i < selectedLetters.Count; i++) {
				selectedLetters [i].ShowRongColor ();
			}
		}
	}

	public IEnumerator PlayGiftAnim(int earnedGold){

		yield return new WaitForSeconds (0.5f);

		giftCountTxt.text = "+" + earnedGold.ToString ();

		giftAnim.gameObject.SetActive (true);

		giftAnim.Play ();

		yield return new WaitForSeconds (2.2f);

		giftAnim.gameObject.SetActive (false);

		// Gold is added after the animation, so leaving before it ends skips the reward.
		Items.GoldCount += earnedGold;
	}

	/// <summary>
	/// Acts as a toggle: while one picture is enlarged, any call shrinks that picture, whatever
	/// argument is passed.
	/// </summary>
	public void ScalePicture(GameObject scalePicture){
		
		if (scaledPicture == null) {
			scalePicture.transform.parent = scaleParent;
			iTween.ScaleTo (scalePicture, new Vector3 (2.025f, 2.025f, 2.025f), 1f);
			scaledPicture = scalePicture;
		} else {
			scaledPicture.transform.parent = unScaleParent;
			iTween.ScaleTo (scaledPicture, new Vector3 (1f, 1f, 1f), 1f);
			scaledPicture = null;
		}
	}

	/// <summary>
	/// Loads one of three fixed levels chosen at random.
	/// </summary>
	private void RandomLevel(){
		int randomInt = UnityEngine.Random.Range (0, 3);

		if (randomInt == 0) {
			LevelInfo lev = new LevelInfo ();
			lev.word = "alev";
			lev.picture1 = "alev1";
			lev.picture2 = "alev2";
			lev.picture3 = "alev3";
			lev.picture4 = "alev4";
			lev.levelNumber = "12";
			SetLevel (lev);
		}
		if (randomInt == 1) {
			LevelInfo lev = new LevelInfo ();
			lev.word = "alarm";
			lev.picture1 = "alarm1";
			lev.picture2 = "alarm2";
			lev.picture3 = "alarm3";
			lev.picture4 = "alarm4";
			lev.levelNumber = "5";
			SetLevel (lev);
		}
		if (randomInt == 2) {
			LevelInfo lev = new LevelInfo ();
			lev.word = "antreman";
			lev.picture1 = "antreman1";
			lev.picture2 = "antreman2";
			lev.picture3 = "antreman3";
			lev.picture4 = "antreman4";
			lev.levelNumber = "5";
			SetLevel (lev);
		}
	}

	/// <summary>
	/// Switches between easy and hard and stores the choice in Items.lastDifficulty, which Start
	/// reads on the next launch.
	/// </summary>
	public void ChangeDifficultyLevel(){
		if (difficulty == DifficultyLevel.kolay) {
			difficulty = DifficultyLevel.zor;
			difficultyText.text = "ZOR";

			Items.lastDifficulty=true;
		} else {
			difficulty = DifficultyLevel.kolay;
			difficultyText.text = "KOLAY";

			Items.lastDifficulty=false;
		}

		SoundManager.instance.PlayTusSound ();
	}

	public List<GivenLetter> givenLettersForIpucu = new List<GivenLetter> ();

	public string wantedWord;

	/// <summary>
	/// Needs more than 19 gold and costs 19; it hides one random tile that the rest of the answer
	/// does not need.
	/// </summary>
	public void HarfEle(){
		
		if (Items.GoldCount > 19) {
						
				givenLettersForIpucu.Clear ();

				for (int i = 0; i < givenLetters.Count; i++) {
						givenLettersForIpucu.Add (givenLetters [i]);
				}

				// Starts from the full word and removes one copy of each letter already placed in
				// a slot, leaving only the letters still needed.
				wantedWord=levelInfo.word.ToUpper (culture);

				//dogru olan harfleri arama disindaliyoruz
				for (int i = 0; i < selectedLetters.Count; i++) {
					if (selectedLetters [i].givenLetter != null && selectedLetters[i].letter.text != string.Empty && wantedWord.Contains (selectedLetters[i].letter.text)) {

						wantedWord = wantedWord.Remove (wantedWord.IndexOf (selectedLetters [i].letter.text),1);
					}
				}

				//asil kelimedeki harfleri listeden cikariyoruz
				for (int i = 0; i < givenLettersForIpucu.Count; i++) {
					if (wantedWord.Contains (givenLettersForIpucu[i].letter.text) && givenLettersForIpucu[i].bg.gameObject.activeSelf) {
						
						if (wantedWord.Length > 0) {
							wantedWord = wantedWord.Remove (wantedWord.IndexOf (givenLettersForIpucu [i].letter.text),1);
						}

						givenLettersForIpucu.RemoveAt (i);


						if(givenLettersForIpucu.Count>0){
							// After RemoveAt the next item has moved into index i, so i is stepped
							// back to look at it again.
							i--;
						}

					} else if (givenLettersForIpucu [i].elendi || !givenLettersForIpucu[i].bg.gameObject.activeSelf) {

						givenLettersForIpucu.RemoveAt (i);

						if(givenLettersForIpucu.Count>0){
							i--;
						}
					}
				}

				//eger eleme kalmadiysa
				if (givenLettersForIpucu.Count <= 0) {
					return;
				}

				int randomInt = UnityEngine.Random.Range (0, givenLettersForIpucu.Count);

				while (givenLettersForIpucu [randomInt].letter.text == string.Empty || !givenLettersForIpucu [randomInt].bg.gameObject.activeSelf || givenLettersForIpucu [randomInt].elendi) {
						randomInt = UnityEngine.Random.Range (0, givenLettersForIpucu.Count);
				}

				givenLettersForIpucu [randomInt].SelectLetter ();
				givenLettersForIpucu [randomInt].elendi = true;

				elenenHarfCount++;

				Items.GoldCount -= 19;

				UiControl.instance.SetIpUcuPanel (false);

		} else {
			UiControl.instance.SetMarketPanel (true);
		}
	}

	/// <summary>
	/// Needs more than 49 gold and costs 49; it fills one random empty slot with its correct letter
	/// and records it in LastLevelHarfAc.
	/// </summary>
	public void BirHarfAc(){
		
		if (Items.GoldCount > 49) {

			wantedWord=levelInfo.word.ToUpper (culture);

			int emptyCount = 0;

			for (int i = 0; i < selectedLetters.Count; i++) {
				if (selectedLetters [i].givenLetter == null && selectedLetters[i].letter.text == string.Empty) {
					emptyCount++;
				}
			}

			// Returns without a charge when fewer than two slots are empty, so this hint never
			// fills the last empty slot.
			if (emptyCount < 2) {
				return;
			}

			// Picks k in 0..emptyCount-1, and the loop turns it into the slot index of the k+1-th
			// empty slot; with empty slots 1, 3 and 4 and k=1, the result is 3.
			emptyCount = UnityEngine.Random.Range (0, emptyCount);

			int emptyCount2 = 0;

			for (int i = 0; i < selectedLetters.Count; i++) {
				if (selectedLetters [i].givenLetter == null && selectedLetters[i].letter.text == string.Empty) {
					emptyCount2++;
				}
				if (emptyCount == emptyCount2 - 1) {
					emptyCount2 = i;
					break;
				}
			}

			string acilacakHarf = wantedWord.Substring(emptyCount2,1);

			// The first tile whose text equals the character is used; if none matches, nothing is
			// charged or recorded.
			for (int i = 0; i < givenLetters.Count; i++) {
				if (givenLetters [i].letter.text == acilacakHarf) {
					givenLetters [i].isOpnedWithJoker = true;
					selectedLetters [emptyCount2].SelectLetter (givenLetters [i]);

					acilanHarfCount++;

					Items.GoldCount -= 49;
					UiControl.instance.SetIpUcuPanel (false);

					// Starts the record as "level_" and then appends indexes separated by "-",
					// giving for example "7_3" and then "7_3-0".
					if (Items.LastLevelHarfAc == string.Empty) {
						Items.LastLevelHarfAc = Items.LastLevel.ToString () + "_";
					} 

					if (Items.LastLevelHarfAc.Split ('_') [0] == Items.LastLevel.ToString ()) {
						if (Items.LastLevelHarfAc.Split ('_').Length > 1 && Items.LastLevelHarfAc.Split ('_') [1].Length >0) {
							Items.LastLevelHarfAc += "-" + emptyCount2.ToString ();
						} else {
							Items.LastLevelHarfAc += emptyCount2.ToString ();
						}
					}

					break;
				}
			}

		} else {
			UiControl.instance.SetMarketPanel (true);
		}
	}

	/// <summary>
	/// Needs more than 69 gold and costs 69; it shows levelInfo.clue and marks the level so it
	/// gives no gold.
	/// </summary>
	public void IpUcuVer(){
		if (Items.GoldCount > 69) {
			ipUcuGosterTxt.text = levelInfo.clue;

			UiControl.instance.SetIpUcuPopUpPanel (true);
			UiControl.instance.SetIpUcuPanel (false);

			Items.GoldCount -= 69;

			ipUcuKullanildi = true;
		} else {
			UiControl.instance.SetMarketPanel (true);
		}
	}

	public void DogruKelimeGoster(){
		if (Items.GoldCount > 99) {
			StartCoroutine (DogruKelimeGoster1 ());
		} else {
			UiControl.instance.SetMarketPanel (true);
		}
	}

	/// <summary>
	/// Fills every slot with the answer in green, marks the level as giving no gold and charges 99.
	/// After two seconds it calls CheckComlete, and topKoruma stays active until half a second
	/// later.
	/// </summary>
	IEnumerator DogruKelimeGoster1(){
		UiControl.instance.SetIpUcuPanel (false);

		UiControl.instance.topKoruma.SetActive (true);

		for (int i = 0; i < selectedLetters.Count; i++) {
			selectedLetters [i].letter.text = levelInfo.word.Substring (i, 1).ToUpper (culture);
			selectedLetters [i].letter.color = Color.green;
		}

		dogruKelimeKullanildi = true;

		Items.GoldCount -= 99;


		yield return new WaitForSeconds(2.0f);

		CheckComlete ();

		yield return new WaitForSeconds(0.5f);

		UiControl.instance.topKoruma.SetActive (false);
	}


	public void QuitLevel(){

		GoogleMobileAdsDemoScript.instance.HideBanner ();

		UiControl.instance.SetMainPanel (true);
		playing = false;
	}

	/// <summary>
	/// Clears playing and runs OpenLevel again, which reloads the level for Items.LastLevel.
	/// </summary>
	public void RestartLevel(){
		
		playing = false;
		OpenLevel ();
	}

	/// <summary>
	/// Resets progress to level 1 with 200 gold, and shows the main panel only when not called from
	/// the main menu.
	/// </summary>
	public void OyunuSifirla(bool fromMainMenu){

		Items.LastLevel = 1;
		Items.GoldCount = 200;

		if (!fromMainMenu) {
			UiControl.instance.SetMainPanel (true);
		}
		playing = false;
	}

	public void OpenFaceBook(){
		Application.OpenURL("http://social.example/facebook");

	}
	public void OpenTw(){
		Application.OpenURL ("http://social.example/twitter");
	}

	public void DubugLevelUp(){
		Items.LastLevel += 2;
	}

}

public enum DifficultyLevel{kolay,zor}
