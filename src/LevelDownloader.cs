/*
 * Checks a remote level count against the stored one and, when more levels exist, downloads the
 * new level definitions to a local file and then the four pictures of every new level into
 * persistent storage. CheckNewLevels runs from Start; on a higher count it records that count in
 * newLevelCount and starts GetExtraLevels, which saves the definitions and shows the update
 * button. GetLevelDatas then queues picture names read through Levels.GetLevel and starts the
 * queue-driven ImageDownload chain. The last step of that chain stores the new count and shows the
 * result panel. GetImageFromDevice serves a single picture from disk, falling back to a download.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using System.IO;
using System;

public class LevelDownloader : MonoBehaviour
{
    /// <summary>
    /// Picture names still to fetch; the head is removed only once its file exists or the server
    /// answers 404.
    /// </summary>
    Queue<string> images;
    int downloadedImageCount;
    int newLevelCount;

    public GameObject loadingPanel;
    public GameObject buttons;

    public Text loadingPercentage;
    public Image scrollBar;
    float filling;

    public Text newLevelText;
    public GameObject updateButton;
    public GameObject eltalinText;
    public GameObject resultPanel;

    /// <summary>
    /// Screen.sleepTimeout saved by GetLevelDatas and put back by SetResultPanel, since the screen
    /// is kept awake for the whole download.
    /// </summary>
    int sleepDefaultValue;

    // Use this for initialization
    void Start()
    {
        newLevelCount = 0;
        downloadedImageCount = 0;

        images = new Queue<string>();
        StartCoroutine(CheckNewLevels());
    }

    IEnumerator CheckNewLevels()
    {
        UnityWebRequest www = UnityWebRequest.Get(Uri.EscapeUriString("http://config.example/upload/ayarlar/levelCount.cfg"));
        yield return www.Send();

        Debug.Log("geldiii : " + www.downloadHandler.text);

        if (string.IsNullOrEmpty(www.error))
        {
            Dictionary<string, object> data = JsonReader.Deserialize<Dictionary<string, object>>(www.downloadHandler.text.Trim());

            int levelCount = 0;

            // A levelCount value that does not parse as an int stops the check with nothing
            // changed.
            if (!int.TryParse(data["levelCount"].ToString(), out levelCount))
            {
                yield break;
            }

            // Only a higher remote count means new levels; e.g. remote 105 against stored 100
            // reports 5 new levels and sets newLevelCount to 105.
            if (Items.CurrentLevelCount < levelCount)
            {
                newLevelText.text = "Müjde! " + (levelCount - Items.CurrentLevelCount) + " yeni level geldi. İndirmek ister misin?";

                newLevelCount = levelCount;

                StartCoroutine(GetExtraLevels());
            }
        }
    }

    public void GetLevelDatas()
    {
        sleepDefaultValue = Screen.sleepTimeout;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        buttons.SetActive(false);
        loadingPercentage.gameObject.SetActive(true);

        // Queueing resumes after the last level whose pictures were fetched, so with
        // LastDownloadedLevelData 100 and newLevelCount 105, levels 101 to 105 add 20 names. If
        // newLevelCount is still 0, nothing is queued and no download starts.
        if (Items.LastDownloadedLevelData < newLevelCount)
        {
            int startIndex = Items.LastDownloadedLevelData + 1;

            for (int i = startIndex; i <= newLevelCount; i++)
            {
                // Numbers above 100 are looked up in the saved newLevels.txt data, so the
                // definitions from GetExtraLevels must already be loaded by Levels.
                LevelInfo level = Levels.GetLevel(i);
                images.Enqueue(level.picture1);
                images.Enqueue(level.picture2);
                images.Enqueue(level.picture3);
                images.Enqueue(level.picture4);
            }

            StartCoroutine(ImageDownload());
        }
    }

    IEnumerator GetExtraLevels()
    {
        UnityWebRequest www = UnityWebRequest.Get(Uri.EscapeUriString("http://config.example/upload/ayarlar/levels-1.cfg"));
        yield return www.Send();

        if (string.IsNullOrEmpty(www.error))
        {
            // The update button appears only after the definitions are written for Levels to read.
            File.WriteAllText(Application.persistentDataPath + "/newLevels.txt", www.downloadHandler.text.Trim());
            updateButton.SetActive(true);
            eltalinText.SetActive(false);
        }
    }

    /// <summary>
    /// Handles one queued name per run, then starts a fresh copy of itself for the next name
    /// instead of looping.
    /// </summary>
    IEnumerator ImageDownload()
    {
        // An empty queue only hides the loading panel; counts are not stored and the result panel
        // is not shown.
        if (images.Count <= 0)
        {
            loadingPanel.SetActive(false);
            yield break;
        }

        string imageName = images.Peek();

        if (File.Exists(Application.persistentDataPath + "/" + imageName + ".jpg"))
        {
            downloadedImageCount++;
            Debug.Log(images.Count + " - " + imageName + " - " + downloadedImageCount);
            // Progress assumes four pictures per new level; with 5 new levels, after 3 pictures
            // filling is 3 / 20 = 0.15 and the label reads 15%. CurrentLevelCount changes only
            // when the queue empties, so the divisor stays fixed during the run.
            filling = (float)downloadedImageCount / ((newLevelCount - Items.CurrentLevelCount) * 4);
            loadingPercentage.text = ((filling * 100).ToString("###.#") + "%");

            images.Dequeue();

            yield return new WaitForEndOfFrame();

            if (images.Count > 0)
            {
                StartCoroutine(ImageDownload());
            }
            else if (images.Count == 0)
            {
                // Both counters move to the remote count only after every queued picture is
                // handled.
                Items.CurrentLevelCount = newLevelCount;
                Items.LastDownloadedLevelData = newLevelCount;
                SetResultPanel();
            }
        }
        else
        {
            UnityWebRequest www = new UnityWebRequest(Uri.EscapeUriString("http://images.example/levels/" + imageName + ".jpg"));
            // The texture is created readable so EncodeToJPG can read its pixels for the local
            // copy.
            DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
            www.downloadHandler = texDl;
            yield return www.Send();

            if (string.IsNullOrEmpty(www.error))
            {
                downloadedImageCount++;
                filling = (float)downloadedImageCount / ((newLevelCount - Items.CurrentLevelCount) * 4);
                loadingPercentage.text = ((filling * 100).ToString("###.#") + "%");

                File.WriteAllBytes(Application.persistentDataPath + "/" + imageName + ".jpg", texDl.texture.EncodeToJPG());

                images.Dequeue();

                if (images.Count > 0)
                {
                    StartCoroutine(ImageDownload());
                }
                else if (images.Count == 0)
                {
                    Items.CurrentLevelCount = newLevelCount;
                    Items.LastDownloadedLevelData = newLevelCount;
                    SetResultPanel();
                }
            }
            else
            {
                // A 404 drops the name and still counts it toward progress; any other error leaves
                // the name at the head, and the restarted coroutine requests it again.
                if (www.error.Contains("404"))
                {
                    downloadedImageCount++;
                    filling = (float)downloadedImageCount / ((newLevelCount - Items.CurrentLevelCount) * 4);
                    loadingPercentage.text = ((filling * 100).ToString("###.#") + "%");
                    images.Dequeue();
                }

                StartCoroutine(ImageDownload());
            }

            www.Dispose();
        }
    }

    /// <summary>
    /// Single-picture variant that leaves the queue and progress alone; the callback runs only on
    /// success.
    /// </summary>
    IEnumerator ImageDownload(string imageName, Action<Texture2D> callback)
    {
        UnityWebRequest www = new UnityWebRequest(Uri.EscapeUriString("http://images.example/levels/" + imageName + ".jpg"));
        DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
        www.downloadHandler = texDl;
        yield return www.Send();

        if (string.IsNullOrEmpty(www.error))
        {
            File.WriteAllBytes(Application.persistentDataPath + "/" + imageName + ".jpg", texDl.texture.EncodeToJPG());

            if (callback != null)
            {
                callback(texDl.texture);
            }
        }

        www.Dispose();
    }

    public void GetImageFromServer(string imageName, Action<Texture2D> callback)
    {
        StartCoroutine(ImageDownload(imageName, callback));
    }

    void SetResultPanel()
    {
        resultPanel.SetActive(true);
        loadingPercentage.gameObject.SetActive(false);
        updateButton.SetActive(false);
        eltalinText.SetActive(true);

        // Clears the stored update flag once a download has finished.
        PlayerPrefs.SetInt("update", 0);
        Screen.sleepTimeout = sleepDefaultValue;
    }

    /// <summary>
    /// Uses the persistent-data copy when present, otherwise downloads and caches the picture
    /// through GetImageFromServer; the callback gets no call if that download fails.
    /// </summary>
    public void GetImageFromDevice(string imageName, Action<Texture2D> callback)
    {
        if (File.Exists(Application.persistentDataPath + "/" + imageName + ".jpg"))
        {
            // LoadImage replaces the 520 by 400 starting size with the file's own dimensions.
            Texture2D tex = new Texture2D(520, 400);
            tex.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/" + imageName + ".jpg"));

            if (callback != null)
            {
                callback(tex);
            }
        }
        else
        {
            GetImageFromServer(imageName, (tex) =>
            {
                if (callback != null)
                {
                    callback(tex);
                }
            });
        }
    }

}
