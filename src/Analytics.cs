/*
 * Gathers gameplay statistics, builds them into JSON strings by hand, queues each string, and
 * posts the whole queue to a collector from a coroutine. startGameSession reads the stored id
 * token and queues a device record. startDay resets the per-day counters and fixes the session id
 * used for that day's reports. The small counter methods and addBag collect data while the day is
 * played. reportDayStatistics first moves the buffered menu presses into the queue, then adds the
 * day record and sends. The server's reply can supply the id token, session id, user id and
 * experiment data used by later records.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// One queued JSON record. It stays in the queue until a reply with status OK trims it away.
/// </summary>
public class AnalyticsPostData
{
    public bool m_bSent;
    public string m_Data;

    public AnalyticsPostData(  string data )
    {
        m_bSent = false;
        m_Data = data;
    }
}

/// <summary>
/// Timestamps a menu press with the local hour, minute and second only, so presses from different
/// days share the same clock range.
/// </summary>
public class AnalyticsButtonPress
{
    public short m_ButtonId;
    public byte m_Hour;
    public byte m_Minute;
    public byte m_Second;

    public AnalyticsButtonPress( short buttonId )
    {
        System.DateTime currentTime = System.DateTime.Now;
        m_Hour = (byte)currentTime.Hour;
        m_Minute = (byte)currentTime.Minute;
        m_Second = (byte)currentTime.Second;
        m_ButtonId = buttonId;
    }
}

public class Analytics : MonoBehaviour
{
    private static Analytics s_Instance = null;
    private string m_IdToken;
    /// <summary>
    /// Empty until a reply supplies a sessionId, so the first session record carries an empty
    /// sessionId.
    /// </summary>
    private string m_SessionId = string.Empty;
    /// <summary>
    /// Set only by startDay, as a copy of m_SessionId. Before the first startDay it is null, and
    /// string concatenation then writes it as empty.
    /// </summary>
    private string m_CurrentDaySessionId;
    private string m_UserId = string.Empty;
    private List<AnalyticsPostData> m_lPostData = new List<AnalyticsPostData>();
    private List<AnalyticsButtonPress> m_lMenuData = new List<AnalyticsButtonPress>();
    private List<AnalyticsBagData> m_lBags = new List<AnalyticsBagData>();
    private int m_nPassengers;
    private int m_nAircrafts;
    private int m_nSecurityBreaches;
    private int m_nLegalItems;
    private int m_nIllegalItems;
    private int m_nIllegalItemsFound;
    private int m_nRareItems;
    private int m_nRareItemsFound;
    private int m_nFlightCrew;
    private int m_nFlightCrewDelayed;
    private int m_nFirstClass;
    private int m_nFirstClassDelayed;
    private int m_nNextFlight;
    private int m_nNextFlightNotHeld;
    private int m_nFalselyCalledBags;
    private int m_nFalselyMarkedItems;
    private int m_bfUpgrades;
    /// <summary>
    /// Indexed by the number of illegal items in one bag, so only bags with 0 to 3 illegal items
    /// fit. Index 0 is counted but never reported.
    /// </summary>
    private int[] m_anIllegalBags = new int[4];
    private int m_nAirMarshalls;
    private int m_nAirMarshallsOk;
    private int m_nTotalStars;

	// Use this for initialization
	void Awake () 
    {
        // The last instance to wake becomes the one returned by getInstance. getInstance returns
        // null before any Awake has run.
        s_Instance = this;
    }

    public static Analytics getInstance()
    {
        return s_Instance;
    }

    private IEnumerator send()
    {
        WWWForm form = new WWWForm();
        form.AddField( "userName", "dataCollector" );
        form.AddField( "passWord", "PLACEHOLDER_PASSWORD" );
        form.AddField( "idToken", m_IdToken );
        form.AddField( "lostData", Settings.s_Instance.GetLostData() );
        // Reports 1 only when the device is reachable over a local area network, and 0 for carrier
        // data or no connection.
        form.AddField( "wifi", ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) ? 1 : 0) );
        // The form takes every record queued at this moment, including records already sent in an
        // earlier form that were not trimmed. posted remembers exactly this set, so records queued
        // while waiting for the reply stay in the queue.
        List<AnalyticsPostData> posted = new List<AnalyticsPostData>();
        for( int a = 0; a < m_lPostData.Count; a++ )
        {
            form.AddField( "data[]", m_lPostData[a].m_Data );
            m_lPostData[a].m_bSent = true;
            posted.Add( m_lPostData[a] );
        }

        // The collector address comes from the XRAY_COLLECTOR_URL environment variable, with a
        // fixed fallback when the variable is not set.
        WWW post = new WWW( System.Environment.GetEnvironmentVariable( "XRAY_COLLECTOR_URL" ) ?? "https://www.collector.example/analytics/dataCollector/", form );

        yield return post;

        if( post.error == null )
        {
            JSONNode root = JSON.Parse( post.text );
            // Only a reply with status "OK", compared without regard to case, applies server
            // values and trims the queue. Any other status, or a transport error, keeps every
            // record and marks data as queued in Settings.
            if( string.Equals((string)root["status"],"OK",System.StringComparison.OrdinalIgnoreCase) )
            {
                if( root["idToken"] != null )
                {
                    m_IdToken = (string)root["idToken"];
                    Settings.s_Instance.SetIdToken( m_IdToken );
                    Settings.s_Instance.Save();
                }
                if( root["sessionId"] != null )
                {
                    m_SessionId = (string)root["sessionId"];
                }
                if( root["uid"] != null )
                {
                    m_UserId = (string)root["uid"];
                }
                if( root["experimentId"] != null )
                {
                    Settings.s_Instance.setExperimentId((string)root["experimentId"]);
                    Settings.s_Instance.setExperimentData(root["experimentData"]);
                }
                // The reward is paid at most once, because the rewarded flag is set and saved
                // right after payment. int.Parse requires the value to be a plain decimal integer
                // string.
                if( root["questionnaireReward"] != null && root["questionnaireReward"] != string.Empty && !Settings.s_Instance.isLabQuestionnaireRewarded() )
                {
                    LabFront.s_Instance.AwardBucks(int.Parse((string)root["questionnaireReward"]));
                    Settings.s_Instance.LabQuestionnaireRewarded();
                    Settings.s_Instance.Save();
                    GameMaster.s_Instance.Save();
                }
                // The lost-data flag is cleared and the queue trimmed only on an OK reply. The
                // trim removes the leading run of records that went into this form and stops at the
                // first record that did not.
                Settings.s_Instance.ClearLostData();
                // clean queue of posted data
                while( (m_lPostData.Count > 0) && (posted.Contains(m_lPostData[0])) )
                {
                    m_lPostData.RemoveAt(0);
                }
            }
            else
            {
                Settings.s_Instance.DataOnQueue();
            }
        }
        else
        {
            Settings.s_Instance.DataOnQueue();
            Debug.Log( post.error );
        }
    }

    public void startGameSession( bool bStartApp = false )
    {
        m_IdToken = Settings.s_Instance.GetIdToken();

        // Keeps the first run of digits and dots in the OS description. For example, with "Android
        // OS 9.0.1 / API-28" the first loop stops at '9', giving "9.0.1 / API-28". The second loop
        // then stops at the space, giving "9.0.1". If the description contains no digit, i equals
        // the length and the result is empty.
        string OS = SystemInfo.operatingSystem;
        int i;
        for( i = 0; i < OS.Length; i++ )
        {
            if( (OS[i] >= '0') && (OS[i] <= '9') )
                break;
        }
        OS = OS.Substring(i);

        for( i = 0; i < OS.Length; i++ )
        {
            if( ((OS[i] >= '0') && (OS[i] <= '9')) || (OS[i] == '.') )
                continue;
            break;
        }
        OS = OS.Substring(0,i);

        System.DateTime currentTime = System.DateTime.Now;
        string name = "Android";

        // systemName is always "Android", and localizedTime is the local HH:mm:ss.
        // currentExperimentId is included only when bStartApp is true.
        string JsonData = "{\"device\":\"" + SystemInfo.deviceModel +
            "\",\"systemName\":\"" + name +
            "\",\"systemVersion\":\"" + OS +
            "\",\"appRev\":" + GameMaster.s_AppBuildNumber +
            ",\"localizedTime\":\"" + currentTime.Hour.ToString("D2") + ":" + currentTime.Minute.ToString("D2") + ":" + currentTime.Second.ToString("D2") +
            "\",\"newInstall\":" + (Settings.s_Instance.GetIsCleanInstall() ? "1" : "0") +
            ",\"sessionId\":\"" + m_SessionId +"\"" +
            (bStartApp ? ",\"currentExperimentId\":\"" + Settings.s_Instance.getExperimentId() + "\"" : string.Empty) +
            "}";

        m_lPostData.Add( new AnalyticsPostData( JsonData ) );
        StartCoroutine( send() );
    }

    public void reportFlashChallenge()
    {
        GameMaster GameMstr = GameMaster.s_Instance;

        // Uses the day's session id captured by startDay, not the latest one from the server.
        string flashChallengeItems = "{\"sessionId\":\"" + m_CurrentDaySessionId + "\",\"flashCards\":\"";
        int iTotalTime = 0;
        for( int a = 0; a < SimFlashChallenge.s_Instance.GetNumProcessedItems(); ++a )
        {
            if (a != 0)
                flashChallengeItems += ",";

            sProcessedFlashItem processedFlashItem = SimFlashChallenge.s_Instance.GetProcessedItem(a);
            // Each card becomes eight colon-separated fields: type, illegal flag, item id, and
            // five times converted from seconds to whole milliseconds by truncation. For example,
            // 1.2345 s becomes 1234.
            flashChallengeItems += string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}", processedFlashItem.m_Type, (processedFlashItem.m_bIllegal ? 1 : 0), processedFlashItem.m_ItemId, (int)(processedFlashItem.m_fMoveInTime * 1000), (int)(processedFlashItem.m_fWaitTime * 1000), (int)(processedFlashItem.m_fStartDragTime * 1000), (int)(processedFlashItem.m_fReleaseTime * 1000), (int)(processedFlashItem.m_fMoveOutTime * 1000) );
            // This is overwritten on every pass, so it ends as the last item's move-out time, or 0
            // when no item was processed.
            iTotalTime = (int)(processedFlashItem.m_fMoveOutTime * 1000);
        }

        flashChallengeItems +=
            "\",\"flashCardItems\":" + SimFlashChallenge.s_Instance.GetNumProcessedItems() +
            ",\"flashCardsCorrect\":" + SimFlashChallenge.s_Instance.GetNumCorrect() +
            ",\"flashCardsWrong\":" + SimFlashChallenge.s_Instance.GetNumWrong() +
            ",\"flashCardsTotalTime\":" + iTotalTime +
            ",\"flashChallengeIllegalItemProbability\":" + SimFlashChallenge.s_Instance.GetIllegalItemProbability() +
            ",\"flashChallengeLevel\":" + GameMstr.GetLastLevelPlayed() +
            ",\"flashChallengeDay\":" + (GameMstr.GetLastDayPlayed() + 1) +
            "}";
        m_lPostData.Add( new AnalyticsPostData( flashChallengeItems ) );
        StartCoroutine( send() );
    }

    private void reportMenuEvents()
    {
        string JsonData = string.Empty;
        for( int a = 0; a < m_lMenuData.Count; a++ )
        {
            // Each press becomes HH:MM:SS:ID with zero padding to two digits. For example, button
            // 7 at 9:05:03 gives "09:05:03:07", and presses are joined with commas.
            JsonData += string.Format( "{0}{1:D2}:{2:D2}:{3:D2}:{4:D2}", (a == 0 ? string.Empty : ","), m_lMenuData[a].m_Hour, m_lMenuData[a].m_Minute, m_lMenuData[a].m_Second, m_lMenuData[a].m_ButtonId );
        }

        string CompleteData = "{\"sessionId\":\"" + m_CurrentDaySessionId + "\",\"menuEvents\":\"" + JsonData + "\"}";
        // The record is queued even when no press was buffered, with an empty menuEvents string.
        // No send starts here, because reportDayStatistics sends right after adding its own
        // record.
        m_lPostData.Add( new AnalyticsPostData( CompleteData ) );
        m_lMenuData.Clear();
    }

    public void reportDayStatistics( int day, string pszStatus, int rank, long gameTime )
    {
        GameMaster GameMstr = GameMaster.s_Instance;

        LogBook logBook = GameMstr.GetLogBook();

        // This must run first, so the menu record goes into the same send as the day record and
        // the press buffer starts empty again.
        reportMenuEvents();

        string JsonBags = string.Empty;
        for( int a = 0; a < m_lBags.Count; a++ )
        {
            AnalyticsBagData BagToSend = m_lBags[a];
            string JsonItems = string.Empty;
            for( int b=0; b<BagToSend.m_aItems.Length; b++ )
            {
                JsonItems += string.Format("{0}\"{1}:{2}:{3}:{4}:{5}\"", b == 0 ? string.Empty : ",", BagToSend.m_aItems[b].m_ItemData, BagToSend.m_aItems[b].m_X, BagToSend.m_aItems[b].m_Y, BagToSend.m_aItems[b].m_Z, BagToSend.m_aItems[b].m_Rot);
            }
            // Each bag's items are quoted strings of the form itemData:x:y:z:rot, using the packed
            // values built by addBag.
            JsonBags += (a == 0 ? string.Empty : ",") + "{\"type\":" + BagToSend.m_Type + ",\"time\":" + BagToSend.m_TimeInScanner + ",\"upgrades\":" + BagToSend.m_bfActiveUpgrades + ",\"items\":[" + JsonItems + "]}";
        }

        // sound packs two settings: sound on adds 1 and music on adds 2, so both on gives 3.
        // challengeId is the sim challenge only in simulator mode, otherwise SCI_NONE.
        // assessmentNumber is the completed count plus 1 only for an assessment day, otherwise 0.
        // The day number is written as given, unlike reportFlashChallenge, which adds 1.
        string CompleteData = "{\"sessionId\":\"" + m_CurrentDaySessionId +
            "\",\"day\":" + day +
            ",\"status\":\"" + pszStatus +
            "\",\"airport\":" + GameMstr.GetCurrentAirportId() +
            ",\"replay\":" + (GameMstr.GetWasReplay() ? 1 : 0) +
            ",\"challenge\":" + (GameMstr.GetIsChallenge() ? 1 : 0) +
            ",\"rank\":" + rank +
            ",\"gameTime\":" + gameTime +
            ",\"passengers\":" + m_nPassengers +
            ",\"aircrafts\":" + m_nAircrafts +
            ",\"securityBreaches\":" + m_nSecurityBreaches +
            ",\"nextFlight\":" + m_nNextFlight +
            ",\"nextFlightNotHeld\":" + m_nNextFlightNotHeld +
            ",\"flightCrew\":" + m_nFlightCrew +
            ",\"flightCrewDelayed\":" + m_nFlightCrewDelayed +
            ",\"firstClass\":" + m_nFirstClass +
            ",\"firstClassDelayed\":" + m_nFirstClassDelayed +
            ",\"legalItemsAvailable\":" + logBook.GetNumLegalItems() +
            ",\"illegalItemsAvailable\":" + logBook.GetNumIllegalItems() +
            ",\"legalItems\":" + m_nLegalItems +
            ",\"illegalItems\":" + m_nIllegalItems +
            ",\"illegalItemsFound\":" + m_nIllegalItemsFound +
            ",\"rareItems\":" + m_nRareItems +
            ",\"rareItemsFound\":" + m_nRareItemsFound +
            ",\"bags1Illegal\":" + m_anIllegalBags[1] +
            ",\"bags2Illegal\":" + m_anIllegalBags[2] +
            ",\"bags3Illegal\":" + m_anIllegalBags[3] +
            ",\"falseCalls\":" + m_nFalselyCalledBags +
            ",\"falseMarks\":" + m_nFalselyMarkedItems +
            ",\"upgrades\":" + m_bfUpgrades +
            ",\"airMarshalls\":" + m_nAirMarshalls +
            ",\"airMarshallsOk\":" + m_nAirMarshallsOk +
            ",\"score\":" + GameMstr.GetScore() +
            ",\"bags\":[" + JsonBags +
            "],\"level\":" + GameMstr.GetCurrentLevel() +
            ",\"totalStars\":" + m_nTotalStars +
            ",\"rating\":" + GameMstr.GetRating() +
            ",\"challengeId\":" + (GameMstr.GetSimulatorMode() ? (int)GameMstr.GetCurrentSimGameDay().m_eSimChallenge : (int)eSimChallenge.SCI_NONE) +
            ",\"assessmentNumber\":" + ((GameMstr.GetSimulatorMode() && GameMstr.GetCurrentSimGameDay().m_eSimChallenge == eSimChallenge.SCI_ASSESSMENT) ? (GameMstr.GetAssessmentChallengesCompleted()+1) : 0) +
            ",\"isLabDay\":" + (GameMstr.GetSimulatorMode() ? 1 : 0) +
            ",\"highLightItem\":" + (GameMstr.GetSimulatorMode() ? GameMstr.GetSimHighLightItemId() : 0) +
            ",\"sound\":" + ( (Settings.s_Instance.GetSoundOn() ? 1 : 0) + (Settings.s_Instance.GetMusicOn() ? 2 : 0) ) +
            "}";

        m_lPostData.Add( new AnalyticsPostData( CompleteData ) );
        StartCoroutine( send() );
    }

    public void startDay( int bfUpgrades )
    {
        m_lBags.Clear();
        m_nPassengers = 0;
        m_nAircrafts = 0;
        m_nSecurityBreaches = 0;
        m_nLegalItems = 0;
        m_nIllegalItems = 0;
        m_nIllegalItemsFound = 0;
        m_nRareItems = 0;
        m_nRareItemsFound = 0;
        m_nFlightCrew = 0;
        m_nFlightCrewDelayed = 0;
        m_nFirstClass = 0;
        m_nFirstClassDelayed = 0;
        m_nNextFlight = 0;
        m_nNextFlightNotHeld = 0;
        m_nFalselyCalledBags = 0;
        m_nFalselyMarkedItems = 0;
        m_bfUpgrades = bfUpgrades;
        m_nAirMarshalls = 0;
        m_nAirMarshallsOk = 0;
        // The total star count is taken once here at the start of the day, so stars earned later
        // in the day do not change it.
        m_nTotalStars = SimMissionSelect.s_Instance.GetTotalStars();
        for( int a = 0; a < m_anIllegalBags.Length; a++ ) m_anIllegalBags[a] = 0;
        // Takes the session id now, so a reply that changes m_SessionId during the day does not
        // change which session the day's reports go to. The menu press buffer is not cleared here.
        m_CurrentDaySessionId = m_SessionId;
    }

    public void passengerProcessed()
    {
        m_nPassengers++;
    }

    public void aircraftProcessed()
    {
        m_nAircrafts++;
    }

    public void securityBreach()
    {
        m_nSecurityBreaches++;
    }

    public void nextFlight()
    {
        m_nNextFlight++;
    }

    public void nextFlightNotHeld()
    {
        m_nNextFlightNotHeld++;
    }

    public void flightCrew()
    {
        m_nFlightCrew++;
    }

    public void flightCrewDelayed()
    {
        m_nFlightCrewDelayed++;
    }

    public void firstClass()
    {
        m_nFirstClass++;
    }

    public void firstClassDelayed()
    {
        m_nFirstClassDelayed++;
    }

    public void rareItems(  int nItems )
    {
        m_nRareItems += nItems;
    }

    public void rareItemFound()
    {
        m_nRareItemsFound++;
    }

    public void illegalItems( int nItems )
    {
        m_nIllegalItems += nItems;
        // nItems must be between 0 and 3. Any other value is outside m_anIllegalBags and throws
        // IndexOutOfRangeException.
        m_anIllegalBags[nItems]++;
    }

    public void illegalItemFound()
    {
        m_nIllegalItemsFound++;
    }

    public void falseCall()
    {
        m_nFalselyCalledBags++;
    }

    public void falseMark()
    {
        m_nFalselyMarkedItems++;
    }

    public void legalItems( int nItems )
    {
        m_nLegalItems += nItems;
    }

    public void addBag( Baggage Bag, int level, int type )
    {
        AnalyticsBagData BagToSend = new AnalyticsBagData();
        // Packs the level into bits 6 and up, the suspected flag into bit 5, and the type into the
        // low bits. For example, level 3, suspected, type 2 gives 192 + 32 + 2 = 226. A type of 32
        // or more overlaps the flag bit.
        BagToSend.m_Type = (short)((level << 6) | ((Bag.isSuspected() ? 32 : 0)) | type);
        BagToSend.m_aItems = new AnalyticsItemData[Bag.GetNumItems()];
        BagToSend.m_TimeInScanner = (ushort)Bag.GetTimeInScanner();
        BagToSend.m_bfActiveUpgrades = (ushort)Bag.GetActiveUpgrades();
        for( int a=0; a<Bag.GetNumItems(); a++ )
        {
            BaggageItem Item = Bag.GetItem(a);
            // The low 13 bits hold the item id, so ids from 0x2000 up overlap the flag bits. An
            // item that is rare sets only 0x4000, never 0x8000, even when it is illegal.
            uint nId = (uint)Item.GetItemDefinition().m_Id;
            if( !Item.isLegal() && !Item.isRare() )
                nId |= 0x8000;
            if( Item.isRare() )
                nId |= 0x4000;
            if( Item.isMarked() )
                nId |= 0x2000;
            // The tapped time goes into the upper 16 bits. For example, id 5, rare, marked, tapped
            // time 3 gives 0x36005.
            nId |= (uint)((Item.GetTappedTime() << 16) & 0xffff0000);
            AnalyticsItemData ItemToSend = new AnalyticsItemData();
            ItemToSend.m_X = (short)(Item.GetLocalPos().x);
            ItemToSend.m_Y = (short)(Item.GetLocalPos().y);
            // The item's index in the bag is stored in the Z field, so it records stacking order
            // rather than a coordinate.
            ItemToSend.m_Z = (short)a;
            // Converts radians to whole degrees by truncation, so π/2 gives 90.
            ItemToSend.m_Rot = (short)(Item.GetRotation() * 360.0f / (2.0f * Mathf.PI));
            ItemToSend.m_ItemData = nId;
            BagToSend.m_aItems[a] = ItemToSend;
        }
        m_lBags.Add( BagToSend );
    }

    public void airMarshall()
    {
        m_nAirMarshalls++;
    }

    public void airMarshallOk()
    {
        m_nAirMarshallsOk++;
    }

    public void buttonPress( int buttonId )
    {
        // The id is cast to short, so values above 32767 wrap around.
        m_lMenuData.Add( new AnalyticsButtonPress((short)buttonId) );       
    }

    public string getUserId()
    {
        return m_UserId;
    }
}
