/*
 * Holds the game's global state as static fields on one persistent Unity component, plus a wide
 * set of helpers used across the game. Awake classifies the device as low or high spec, loads
 * options, loads the localization file and then runs initialize, which sets the server base URL
 * and builds the in-app product list; Instance creates the component on first access, and that
 * triggers the same Awake. Each saved progress field has a short PlayerPrefs key: save_information
 * maps the key to its field, turns the value into a string, encrypts it with AES_Encrypt and
 * stores it, and read_information reverses this with AES_Decrypt. Update runs a UI click cooldown
 * every frame and, about once a second, clears expired buff timestamps and saves them. The
 * remaining methods are stateless helpers for curves, number formatting, UI buttons, image
 * caching, store links and compression.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;

namespace GameDefine
{
    /// <summary>
    /// Game data lives in static fields shared by every caller, while the instance methods are
    /// reached through Instance; the component also needs a live GameObject so that its Update
    /// keeps the timers running.
    /// </summary>
    public class Define : MonoBehaviour
    {
        public delegate void voidDelegate();
        public delegate void boolDelegate(bool isSuccess);

        /// <summary>
        /// Backing field for Instance; only the Instance getter assigns it.
        /// </summary>
        private static Define m_instance;
        /// <summary>
        /// Awake sets both ad flags to true again, so these initializers matter only before Awake
        /// runs.
        /// </summary>
        public static bool _isEnableVideo = true;
        public static bool _isEnableBanner = true;

        // 앱정보 설정
        public static int app_idnr = 1339495000;
        /// <summary>
        /// Store identifier that ConnectReviewPage appends to build the store page address.
        /// </summary>
        public static string app_bundle_idnr = "com.elmeren.bladecrafter";

        // 카메라 설정
        public static int screenwidth = 640;
        public static int screenheight = 1067;

        /// <summary>
        /// Reference layout size; SubmitScreenRatio compares the device aspect against 1067/640,
        /// about 1.667.
        /// </summary>
        public static int target_screen_width = 640;
        public static int target_screen_height = 1067;

        public static bool _appstarted = false;

        // 상점 설정
        public static List<iProduct> _arrInAppProducts = new List<iProduct>();
        /// <summary>
        /// Set in Awake when any one spec threshold is low; read_option then forces effect quality
        /// off.
        /// </summary>
        public static bool _isLowSystem = false;
        /// <summary>
        /// Set in Awake only when all four high thresholds are met. The low and high conditions
        /// exclude each other, so both flags are never true together.
        /// </summary>
        public static bool _isSuperHighSpec = false;

        #region Saved
        /// <summary>
        /// Every field marked as saved has a Key_ constant, an entry in _saveKeyIndex, a switch
        /// case in save_information, a call in the parameterless save_information and a load block
        /// in read_information. A new saved field needs all five or it will not round-trip.
        /// </summary>
        public static BigInteger _coinTotal = new BigInteger();     // (저장) 번 코인 총합
        public static BigInteger _coin = new BigInteger();          // (저장) 코인
        /// <summary>
        /// The field initializers below are the values a new player starts with, because
        /// read_information overwrites a field only when its key exists in PlayerPrefs.
        /// </summary>
        public static AntiHackInt _gemCount = new AntiHackInt(0);           // (저장) 젬

        /// <summary>
        /// One level per weapon step, sized by MaxWeaponCount (20).
        /// </summary>
        public static LongArray _weapon = new LongArray(MaxWeaponCount);    // (저장) 무기 레벨
        public static AntiHackIntArray _materialCount = new AntiHackIntArray(15);// (저장) 파편 수1
        public static long _materialTime = 0;                       // (저장) 파편 생성 시간
        public static AntiHackInt _energyPoint = new AntiHackInt(10);       // (저장) 현재 체력
        public static AntiHackInt _materialLv = new AntiHackInt(2);         // (저장) 파편제작 시간 감소 (100% = 재료제작 10분)
        public static AntiHackInt _stageNo = new AntiHackInt(0);            // (저장) 진행된 스테이지 순서 번호
        public static AntiHackIntArray _relicLv = new AntiHackIntArray(20);      // (저장) 유물 레벨
        public static AntiHackInt _manaPoint = new AntiHackInt(50);             // (저장) 스킬 마나포인트
        /// <summary>
        /// One slot per reward, 1 when taken and 0 when not, 100 slots in all.
        /// </summary>
        public static AntiHackIntArray _rewardState = new AntiHackIntArray(100);     // (저장) 보상을 획득했는지 여부(1:획득, 0:미획득)
        public static long _skillLv = 0;                               // (저장) 스킬레벨
        /// <summary>
        /// These two skill timer arrays are not marked as saved, but they have keys
        /// (Key_SkillCooltime, Key_SkillKeeptime) and are written and read like the others.
        /// </summary>
        public static LongArray _skillCooltime = new LongArray(6);             // 각각의 스킬 쿨타임
        public static LongArray _skillKeeptime = new LongArray(6);             // 각각의 스킬 지속시간 타임

        /// <summary>
        /// Entries hold DateTime.ToBinary values of local time, with 0 meaning no cooldown is
        /// running; UpdateSecondTimeEvent resets an entry to 0 once 600 seconds have passed.
        /// </summary>
        public static LongArray _videoLastTime = new LongArray(2);             // 체력 회복버프 비디오 시청 시간(0:음료, 1:영양제)
        /// <summary>
        /// Uses the same encoding as _videoLastTime. GetBuffTime sets the lifetimes: entries 0 and
        /// 1 expire after 1200 seconds and entry 2 after 86400 seconds.
        /// </summary>
        public static LongArray _paidBufLastTime = new LongArray(3);           // 체력 회복버프 유료 구입 시간(0:음료, 1:영양제, 2:구급상자)
        public static AntiHackIntArray _paidBufCount = new AntiHackIntArray(3);          // 체력 회복버프 유료 구입 갯수(0:음료, 1:영양제, 2:구급상자)
        public static AntiHackIntArray _buyPackageItem = new AntiHackIntArray(2);        // 패키지 구입 여부(0:초급, 1:중급)
        public static AntiHackIntArray _mission = new AntiHackIntArray(10);         // 미션클리어 갯수
        public static LongArray _missionTime = new LongArray(10);               // 미션 완료시간
        public static AntiHackIntArray _wordMission = new AntiHackIntArray(6);       // 단어별 필요량
        public static AntiHackInt _weaponOpenLv = new AntiHackInt(1);      // 오픈된 최고레벨
        public static AntiHackInt _weaponCount = new AntiHackInt(1);       // 오픈 및 습득한 무기 갯수

        public static AntiHackIntArray _rune = new AntiHackIntArray(10);   // 룬 장착 상황 (10은 백룬)
        public static AntiHackInt _runePieceCount = new AntiHackInt(0); // 흑화된 룬 조각 갯수
        public static AntiHackInt _runeSlotCount = new AntiHackInt(3); // 룬 슬롯 수
        #endregion

        #region Database
        /// <summary>
        /// These options are kept apart from the encrypted save data: save_option writes them as
        /// plain 1 or 0 integers and read_option reads them back.
        /// </summary>
        public static bool _enablesound = true;     // 효과음 On Off
        public static bool _enablemusic = true;     // 배경음 On Off
        public static bool _enablealarm = true;     // 알람 On Off
        public static bool _enablespeech = true;    // 대사 On Off
        public static bool _enablequality = true;   // 이펙트 퀄리티
        /// <summary>
        /// Stored as an eLanguage value cast to int; SettingLanguage maps it to a resource file.
        /// </summary>
        public static int _language = 0;            // 언어표시
        #endregion

        public static string _UserName = "UserCom";
        /// <summary>
        /// Seeded with the millisecond part of the current time, so the seed is one of 1000 values
        /// from 0 to 999.
        /// </summary>
        private static System.Random _Random = new System.Random(DateTime.Now.Millisecond);

        public const int BUILD_VERSION = 100;
        public const string AppVersion = "1.60";
        /// <summary>
        /// Awake always sets this to ANDROID.
        /// </summary>
        public static eTYPE_OS _OSType;
        public static int _isPurchase;
        public static int _isReview;
        public static int _tutorialNo;
        public static int _version;
        public static bool _isPause;

        /// <summary>
        /// These short names are the PlayerPrefs keys for saved data, so renaming one leaves
        /// existing saves stored under the old name unread. Key_Version and Key_CrossPro have no
        /// entry in _saveKeyIndex, so save_information ignores them; read_option reads Key_Version
        /// as an unencrypted string.
        /// </summary>
        public const string Key_Tutorial = "Za";
        public const string Key_isReview = "Zb";
        public const string Key_CrossPro = "Zc";
        public const string Key_Version = "Az";
        public const string Key_isPurchase = "Ba";
        public const string Key_Coin = "Bb";
        public const string Key_PaidBufCount = "Bc";
        public const string Key_GemCount = "Bd";
        public const string Key_Weapon = "Be";
        public const string Key_RelicLv = "Bl";
        public const string Key_MaterialCount = "Bg";
        public const string Key_MaterialTime = "Bh";
        public const string Key_EnergyPoint = "Bj";
        public const string Key_StageNo = "Bi";
        public const string Key_RewardState = "Bp";
        public const string Key_SkillLv = "Bq";
        public const string Key_MaterialLv = "Br";
        public const string Key_ManaPoint = "Bs";
        public const string Key_VideoLastTime = "Bt";
        public const string Key_PaidBufLastTime = "Bu";
        public const string Key_BuyPackageItem = "Bv";
        public const string Key_SkillCooltime = "Bw";
        public const string Key_Mission = "Bx";
        public const string Key_MissionTime = "By";
        public const string Key_WordMission = "Bz";
        public const string Key_WeaponOpenLv = "Ca";
        public const string Key_CoinTotal = "Cb";
        public const string Key_SkillKeeptime = "Cc";
        public const string Key_WeaponCount = "Cd";
        public const string Key_Rune = "Ce";
        public const string Key_RunePieceCount = "Cf";
        public const string Key_RuneSlotCount = "Cg";
        public const int MaxMaterialCnt = 10;           // 파편 최대보유량
        /// <summary>
        /// Value in minutes; 180 minutes is three hours.
        /// </summary>
        public const int MaxRepairTime = 180;               // 파편 제작 최대소요시간 3시간(180분)
        public const int MaxWeaponCount = 20;               // 무기 스텝 최대개수

        /// <summary>
        /// In seconds; UpdateSecondTimeEvent uses it as the video buff cooldown.
        /// </summary>
        public const int MaxVideoCoolTime = 600;            // 비디오 버프 쿨타임 10분(600초)
        public const int MaxStage = 3000;
        /// <summary>
        /// In seconds; GetBuffTime also returns it as the duration of paid buffs 0 and 1.
        /// </summary>
        public const int MaxTimeAdMob = 1200;               // AdMob 최대시간 (FULL 광고)

        /// <summary>
        /// Passed to Server.Instance.SetBaseUrl by initialize.
        /// </summary>
        public const string _HostURL = "http://game-server.example";
        public const string _HostPurchaseURL = "http://game-server.example";
        public const string _AppName = "BladeCrafter";
        public const string TWITTER_CONSUMER_KEY = "YOUR_TWITTER_CONSUMER_KEY";
        public const string TWITTER_CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";

        void OnApplicationQuit()
        {
        }

        #region Property
        public static System.Random GetRandom
        {
            get { return _Random; }
        }

        /// <summary>
        /// Unity's temporary cache folder; SaveImageToLocal, GetImageFromLocal and ScreenshotEncode
        /// all read and write files directly under it.
        /// </summary>
        public static string dataPath
        {
            get { return Application.temporaryCachePath; }
        }

        /// <summary>
        /// Instance property over the static _coin field, so it must be reached through Instance.
        /// </summary>
        public BigInteger Coin
        {
            get { return _coin; }
            // A negative value is clamped to 0 before saving, so setting -5 stores 0. The save is
            // not flushed to disk; that is left to a later PlayerPrefs.Save.
            set
            {
                _coin = value;

                if (_coin < 0)
                {
                    _coin = 0;
                }
                save_information(Define.Key_Coin);
            }
        }
        #endregion

        #region Singletone
        /// <summary>
        /// The first access creates a GameObject named "Define" carrying this component. Unity runs
        /// Awake as soon as the component is added, so the first caller also triggers option
        /// loading, language loading and initialize.
        /// </summary>
        public static Define Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new GameObject("Define").AddComponent<Define>();
                }
                return m_instance;
            }
        }
        #endregion

        // Use this for initialization
        void Awake()
        {
            // Keeps the object across scene loads, so its Update timers and static state stay in
            // one place.
            DontDestroyOnLoad(gameObject);

            // 초당 40 프레임으로 고정
            Application.targetFrameRate = 40;
            // Any single weak spec marks the device as low. For example, 2 GB of memory with 8
            // cores at 2400 MHz but a dpi of 240 is low on dpi alone, and a reported dpi of 0 also
            // counts as low.
            if (SystemInfo.systemMemorySize <= 1500 ||  // 단위(mega byte)
              SystemInfo.processorCount <= 2 ||
              SystemInfo.processorFrequency < 1200 ||
              Screen.dpi <= 250)
            {
                _isLowSystem = true;
            }
            // All four tests must pass, and each is stricter than the matching low threshold.
            if (SystemInfo.systemMemorySize >= 3500 &&
              SystemInfo.processorCount >= 4 &&
              SystemInfo.processorFrequency >= 2000 &&
              Screen.dpi >= 480)
            {
                _isSuperHighSpec = true;
            }
            // Must run after the spec checks, because it forces quality off on low-spec devices,
            // and before SettingLanguage, which reads the _language value loaded here.
            read_option();
            SettingLanguage();
            DateTime now = System.DateTime.Now;
            // Seeds Unity's random generator with the current millisecond plus second, a value
            // from 0 to 1058.
            UnityEngine.Random.InitState(now.Millisecond + now.Second);
            _OSType = eTYPE_OS.ANDROID;
            _isEnableVideo = true;
            _isEnableBanner = true;
            // Runs last, after the options and language are in place.
            initialize();
        }

        /// <summary>
        /// Works in two steps: the saved _language value becomes a SystemLanguage, and that
        /// SystemLanguage becomes a resource name under Resources/Language. Every branch overwrites
        /// the device language read first, and any unknown _language falls back to English.
        /// </summary>
        public void SettingLanguage()
        {
            SystemLanguage sysLanguage = Application.systemLanguage;
            string languageType = string.Empty;

            if (_language == (int)eLanguage.Korean)
            {
                sysLanguage = SystemLanguage.Korean;
            }
            else if (_language == (int)eLanguage.Japanese)
            {
                sysLanguage = SystemLanguage.Japanese;
            }
            else if (_language == (int)eLanguage.Chinese)
            {
                sysLanguage = SystemLanguage.Chinese;
            }
            else if (_language == (int)eLanguage.ChineseSimplified)
            {
                sysLanguage = SystemLanguage.ChineseSimplified;
            }
            else if (_language == (int)eLanguage.French)
            {
                sysLanguage = SystemLanguage.French;
            }
            else if (_language == (int)eLanguage.German)
            {
                sysLanguage = SystemLanguage.German;
            }
            else if (_language == (int)eLanguage.Portuguese)
            {
                sysLanguage = SystemLanguage.Portuguese;
            }
            else
            {
                sysLanguage = SystemLanguage.English;
            }

            // Resource names must match these strings exactly; for example, ChineseSimplified
            // loads "Language/Taiwan".
            switch (sysLanguage)
            {
                case SystemLanguage.English:
                    {
                        languageType = "English";
                    }
                    break;
                case SystemLanguage.Korean:
                    {
                        languageType = "Korean";
                    }
                    break;
                case SystemLanguage.Japanese:
                    {
                        languageType = "Japan";
                    }
                    break;
                case SystemLanguage.Chinese:
                    {
                        languageType = "China";
                    }
                    break;
                case SystemLanguage.ChineseSimplified:
                    {
                        languageType = "Taiwan";
                    }
                    break;
                case SystemLanguage.French:
                    {
                        languageType = "France";
                    }
                    break;
                case SystemLanguage.German:
                    {
                        languageType = "Germany";
                    }
                    break;
                case SystemLanguage.Portuguese:
                    {
                        languageType = "Portugal";
                    }
                    break;
            }


            Localization.Load(Resources.Load("Language/"+languageType) as TextAsset);
        }

        /// <summary>
        /// Can be called more than once, but each call adds six more products to _arrInAppProducts.
        /// </summary>
        public void initialize()
        {
            Server.Instance.SetBaseUrl(_HostURL);

            _appstarted = true;

            screenwidth = Screen.width;
            screenheight = Screen.height;

            // The three arrays are parallel: index i of each describes one product. The loop runs
            // over cost.Length, so all three must keep the same length and order. Example: index 2
            // gives the stone00 product, its display name and a cost of 1.99.
            string[] products = {
                        "com.elmeren.bladecrafter.beginner"
                        , "com.elmeren.bladecrafter.intermediate"
                        , "com.elmeren.bladecrafter.stone00"
                        , "com.elmeren.bladecrafter.stone01"
                        , "com.elmeren.bladecrafter.stone02"
                        , "com.elmeren.bladecrafter.stone03" };
            string[] name = {
                        "Beginner Package", "Intermediate Package", "1.99$ Stone", "4.99$ Stone", "9.99$ Stone", "19.99$ Stone" };

            float[] cost = { 4.99f, 19.99f, 1.99f, 4.99f, 9.99f, 19.99f };

            for (int i = 0; i < cost.Length; ++i)
            {
                iProduct product = new iProduct();
                product.cost = cost[i];
                product.idnr = products[i];
                product.name = name[i];
                _arrInAppProducts.Add(product);
            }
        }

        /// <summary>
        /// While AutoFade reports fading, the shared click time is held at 0.2 seconds. Once fading
        /// stops it counts down by frame time and stops at exactly 0, so the value stays above zero
        /// for 0.2 seconds after every fade.
        /// </summary>
        private void UpdateUIEventListenerClickTime()
        {
            if (AutoFade.Fading == true)
            {
                UIEventListener._OnClickEnabledTime = 0.2f;
            }
            else
            {
                if (UIEventListener._OnClickEnabledTime > 0.0f)
                {
                    UIEventListener._OnClickEnabledTime -= Time.deltaTime;
                    if (UIEventListener._OnClickEnabledTime <= 0.0f)
                    {
                        UIEventListener._OnClickEnabledTime = 0.0f;
                    }
                }
            }
        }

        /// <summary>
        /// Index 2 lasts 24 * 60 * 60 = 86400 seconds; any other index gets MaxTimeAdMob, 1200
        /// seconds.
        /// </summary>
        public int GetBuffTime(int index)
        {
            int buffTime = Define.MaxTimeAdMob;
            if (index == 2)
            {
                buffTime = 24 * 60 * 60;
            }

            return buffTime;
        }

        /// <summary>
        /// Accumulates frame time for Update until a full second has passed.
        /// </summary>
        private float m_timerSecond = 0.0f;
        /// <summary>
        /// Counts calls of UpdateSecondTimeEvent, roughly one per second, between analytics pings.
        /// </summary>
        private float m_timerAnalytics = 0.0f;
        /// <summary>
        /// Expires the buff timestamps by measuring each entry's elapsed time against now. Once the
        /// remaining time reaches zero or less, the entry is reset to 0 and its key is saved.
        /// Example: a paid buff at index 0 bought 1300 seconds ago gives 1200 - 1300 = -100, so it
        /// is cleared.
        /// </summary>
        private void UpdateSecondTimeEvent()
        {
            // Uses the same ToBinary encoding as the stored timestamps, so DeltaTime can decode
            // both sides.
            long time = DateTime.Now.ToBinary();
            bool isUpdate = false;
            for (int i = 0; i < 3; ++i)
            {
                long paidLast = Define._paidBufLastTime.At(i);
                if (paidLast != 0)
                {
                    TimeSpan v = Define.Instance.DeltaTime(paidLast, time);
                    int remain = (int)(Define.Instance.GetBuffTime(i) - v.TotalSeconds);
                    if (remain <= 0)
                    {
                        Define._paidBufLastTime.SetAt(i, 0);
                        isUpdate = true;
                    }
                }
            }

            // Saves only when an entry changed, and without flushing to disk.
            if (isUpdate == true)
            {
                Define.Instance.save_information(Define.Key_PaidBufLastTime);
            }
            // Reset so that the video key below is saved only when a video entry changed.
            isUpdate = false;
            for (int i = 0; i < 2; ++i)
            {
                long videoLast = Define._videoLastTime.At(i);
                if (videoLast != 0)
                {
                    TimeSpan v = Define.Instance.DeltaTime(videoLast, time);
                    int remain = (int)(Define.MaxVideoCoolTime - v.TotalSeconds);
                    if (remain <= 0)
                    {
                        Define._videoLastTime.SetAt(i, 0);
                        isUpdate = true;
                    }
                }
            }

            if (isUpdate == true)
            {
                Define.Instance.save_information(Define.Key_VideoLastTime);
            }

            // The counter rises by one per call and fires when it passes 100, which gives at most
            // one GameConnect event about every 101 seconds, and only when a network is reachable.
            if (GoogleAnalytics.instance != null)
            {
                m_timerAnalytics += 1.0f;
                if (m_timerAnalytics > 100.0f)
                {
                    m_timerAnalytics = 0.0f;
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        GoogleAnalytics.SendEvent("GameConnect", "Play");
                    }
                }
            }
        }
        /// <summary>
        /// Static and increased by frame time every frame; nothing in this class resets it.
        /// </summary>
        public static float m_timerAdMobShow = 0.0f;
        // Update is called once per frame
        void Update()
        {
            float fTime = Time.deltaTime;

            UpdateUIEventListenerClickTime();

            m_timerSecond += fTime;
            // The timer is reset to 0 rather than reduced by one second, so any fraction past the
            // second is dropped; at 40 frames per second it fires every 40 frames.
            if (m_timerSecond >= 1.0f)
            {
                m_timerSecond = 0.0f;
                UpdateSecondTimeEvent();
            }
            Define.m_timerAdMobShow += fTime;
        }

        // 최대 최소
        public float increase_clamp(float fvalue, float min, float max, float increasevalue)
        {
            // Adds first, then clamps. Example: 8 + 5 with range 0 to 10 returns 10. If min is
            // above max, the max check runs last and wins.
            fvalue += increasevalue;

            if (fvalue < min)
            {
                fvalue = min;
            }
            if (fvalue > max)
            {
                fvalue = max;
            }

            return fvalue;
        }

        // 사운드, 배경음, 알람, 그래픽퀄리티 저장하기
        public void save_option()
        {
            // Booleans are stored as 1 or 0 under plain, unencrypted key names, and the save is
            // flushed at once.
            PlayerPrefs.SetInt("enablesound", _enablesound ? 1 : 0);
            PlayerPrefs.SetInt("enablemusic", _enablemusic ? 1 : 0);
            PlayerPrefs.SetInt("enablealarm", _enablealarm ? 1 : 0);
            PlayerPrefs.SetInt("enablequality", _enablequality ? 1 : 0);
            PlayerPrefs.SetInt("enablespeech", _enablespeech ? 1 : 0);
            PlayerPrefs.SetInt("languageType", _language);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Built on the first save; maps each saved key to the case number used in the switch
        /// below. Dictionary.Add throws on a repeated key, so the Key_ constants must stay
        /// distinct.
        /// </summary>
        private static Dictionary<string, int> _saveKeyIndex;
        // 디스크에 데이터 저장 - 꼭 필요한 부분만 해준다.
        public void save_information(string strKey, bool isWriteDisk = false)
        {
            // A null key, or one missing from _saveKeyIndex, leaves value empty, so nothing is
            // written. isWriteDisk only decides whether PlayerPrefs.Save runs now; without it the
            // value stays in PlayerPrefs until a later save.
            string value = string.Empty;
            if (strKey != null)
            {
                if (_saveKeyIndex == null)
                {
                    _saveKeyIndex = new Dictionary<string, int>(30);
                    _saveKeyIndex.Add(Key_isPurchase, 0);
                    _saveKeyIndex.Add(Key_isReview, 1);
                    _saveKeyIndex.Add(Key_Coin, 2);
                    _saveKeyIndex.Add(Key_CoinTotal, 3);
                    _saveKeyIndex.Add(Key_GemCount, 4);
                    _saveKeyIndex.Add(Key_Weapon, 5);
                    _saveKeyIndex.Add(Key_MaterialCount, 6);
                    _saveKeyIndex.Add(Key_MaterialTime, 7);
                    _saveKeyIndex.Add(Key_EnergyPoint, 8);
                    _saveKeyIndex.Add(Key_StageNo, 9);
                    _saveKeyIndex.Add(Key_RelicLv, 10);
                    _saveKeyIndex.Add(Key_RewardState, 11);
                    _saveKeyIndex.Add(Key_SkillLv, 12);
                    _saveKeyIndex.Add(Key_SkillCooltime, 13);
                    _saveKeyIndex.Add(Key_SkillKeeptime, 14);
                    _saveKeyIndex.Add(Key_MaterialLv, 15);
                    _saveKeyIndex.Add(Key_ManaPoint, 16);
                    _saveKeyIndex.Add(Key_VideoLastTime, 17);
                    _saveKeyIndex.Add(Key_PaidBufLastTime, 18);
                    _saveKeyIndex.Add(Key_PaidBufCount, 19);
                    _saveKeyIndex.Add(Key_BuyPackageItem, 20);
                    _saveKeyIndex.Add(Key_Mission, 21);
                    _saveKeyIndex.Add(Key_MissionTime, 22);
                    _saveKeyIndex.Add(Key_WordMission, 23);
                    _saveKeyIndex.Add(Key_WeaponOpenLv, 24);
                    _saveKeyIndex.Add(Key_WeaponCount, 25);
                    _saveKeyIndex.Add(Key_Tutorial, 26);
                    _saveKeyIndex.Add(Key_Rune, 27);
                    _saveKeyIndex.Add(Key_RunePieceCount, 28);
                    _saveKeyIndex.Add(Key_RuneSlotCount, 29);
                }

                int keyIndex;
                if (_saveKeyIndex.TryGetValue(strKey, out keyIndex) == true)
                {
                    // Case numbers must match the numbers given in _saveKeyIndex above; a mismatch
                    // would store one field's value under another field's key.
                    switch (keyIndex)
                    {
                        case 0:
                            {
                                value = Define._isPurchase.ToString();
                            }
                            break;
                        case 1:
                            {
                                value = Define._isReview.ToString();
                            }
                            break;
                        case 2:
                            {
                                value = _coin.ToString();
                            }
                            break;
                        case 3:
                            {
                                value = _coinTotal.ToString();
                            }
                            break;
                        case 4:
                            {
                                value = _gemCount.Int.ToString();
                            }
                            break;
                        case 5:
                            {
                                // Array fields are stored as JSON strings and restored with
                                // SetArray in read_information.
                                value = _weapon.ToJsonString();
                            }
                            break;
                        case 6:
                            {
                                value = _materialCount.ToJsonString();
                            }
                            break;
                        case 7:
                            {
                                value = Define._materialTime.ToString();
                            }
                            break;
                        case 8:
                            {

                                value = Define._energyPoint.Int.ToString();
                            }
                            break;
                        case 9:
                            {
                                value = Define._stageNo.Int.ToString();
                            }
                            break;
                        case 10:
                            {
                                value = Define._relicLv.ToJsonString();
                            }
                            break;
                        case 11:
                            {
                                value = Define._rewardState.ToJsonString();
                            }
                            break;
                        case 12:
                            {
                                value = Define._skillLv.ToString();
                            }
                            break;
                        case 13:
                            {
                                value = Define._skillCooltime.ToJsonString();
                            }
                            break;
                        case 14:
                            {
                                value = Define._skillKeeptime.ToJsonString();
                            }
                            break;
                        case 15:
                            {
                                value = Define._materialLv.Int.ToString();
                            }
                            break;
                        case 16:
                            {
                                value = Define._manaPoint.Int.ToString();
                            }
                            break;
                        case 17:
                            {
                                value = Define._videoLastTime.ToJsonString();
                            }
                            break;
                        case 18:
                            {
                                value = Define._paidBufLastTime.ToJsonString();
                            }
                            break;
                        case 19:
                            {
                                value = Define._paidBufCount.ToJsonString();
                            }
                            break;
                        case 20:
                            {
                                value = Define._buyPackageItem.ToJsonString();
                            }
                            break;
                        case 21:
                            {
                                value = Define._mission.ToJsonString();
                            }
                            break;
                        case 22:
                            {
                                value = Define._missionTime.ToJsonString();
                            }
                            break;
                        case 23:
                            {
                                value = Define._wordMission.ToJsonString();
                            }
                            break;
                        case 24:
                            {
                                value = Define._weaponOpenLv.Int.ToString();
                            }
                            break;
                        case 25:
                            {
                                value = _weaponCount.Int.ToString();
                            }
                            break;
                        case 26:
                            {
                                value = Define._tutorialNo.ToString();
                            }
                            break;
                        case 27:
                            {
                                value = Define._rune.ToJsonString();
                            }
                            break;
                        case 28:
                            {
                                value = _runePieceCount.Int.ToString();
                            }
                            break;
                        case 29:
                            {
                                value = _runeSlotCount.Int.ToString();
                            }
                            break;
                    }
                }
            }

            if (value.Length > 0)
            {
                // The encrypted value is Base64 text, which read_information passes back through
                // AES_Decrypt.
                PlayerPrefs.SetString(strKey, AES_Encrypt(value));

                if (isWriteDisk == true)
                {
                    PlayerPrefs.Save();
                }
            }
        }

        /// <summary>
        /// Stores all 30 saved keys, each without its own flush, then flushes once at the end.
        /// </summary>
        public void save_information()
        {// (strKey, false)과 같은 결과
            save_information(Key_isPurchase);
            save_information(Key_isReview);
            save_information(Key_Coin);
            save_information(Key_CoinTotal);
            save_information(Key_GemCount);
            save_information(Key_Weapon);
            save_information(Key_MaterialCount);
            save_information(Key_MaterialTime);
            save_information(Key_EnergyPoint);
            save_information(Key_StageNo);
            save_information(Key_RelicLv);
            save_information(Key_RewardState);
            save_information(Key_SkillLv);
            save_information(Key_MaterialLv);
            save_information(Key_ManaPoint);
            save_information(Key_VideoLastTime);
            save_information(Key_PaidBufLastTime);
            save_information(Key_PaidBufCount);
            save_information(Key_BuyPackageItem);
            save_information(Key_SkillCooltime);
            save_information(Key_SkillKeeptime);
            save_information(Key_Mission);
            save_information(Key_MissionTime);
            save_information(Key_WordMission);
            save_information(Key_WeaponOpenLv);
            save_information(Key_WeaponCount);
            save_information(Key_Tutorial);
            save_information(Key_Rune);
            save_information(Key_RunePieceCount);
            save_information(Key_RuneSlotCount);
            PlayerPrefs.Save();
        }

        // Load Options
        public void read_option()
        {
            SystemLanguage sl = Application.systemLanguage;

            // The device language gives only a default: a saved languageType wins, except under
            // the old-version rule below. Chinese and ChineseTraditional both map to
            // eLanguage.Chinese, and any unlisted language maps to English.
            eLanguage changeLanguage = eLanguage.English;
            if (sl == SystemLanguage.Korean)
            {
                changeLanguage = eLanguage.Korean;
            }
            else if (sl == SystemLanguage.Japanese)
            {
                changeLanguage = eLanguage.Japanese;
            }
            else if (sl == SystemLanguage.Chinese || sl == SystemLanguage.ChineseTraditional)
            {
                changeLanguage = eLanguage.Chinese;
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                changeLanguage = eLanguage.ChineseSimplified;
            }
            else if (sl == SystemLanguage.French)
            {
                changeLanguage = eLanguage.French;
            }
            else if (sl == SystemLanguage.German)
            {
                changeLanguage = eLanguage.German;
            }
            else if (sl == SystemLanguage.Portuguese)
            {
                changeLanguage = eLanguage.Portuguese;
            }

            // Each option defaults to 1, so on first launch sound, music, alarm, speech and
            // quality are all on.
            int nsound = PlayerPrefs.GetInt("enablesound", 1);
            int nmusic = PlayerPrefs.GetInt("enablemusic", 1);
            int alarm = PlayerPrefs.GetInt("enablealarm", 1);
            int speech = PlayerPrefs.GetInt("enablespeech", 1);
            int nquality = PlayerPrefs.GetInt("enablequality", 1);
            _language = PlayerPrefs.GetInt("languageType", (int)changeLanguage);
            // The version key is stored unencrypted; a missing key reads as "1.00".
            float version = float.Parse(PlayerPrefs.GetString(Define.Key_Version, "1.00"));
            // For saves older than 1.5, the stored language is replaced by the device language
            // only when the device language's enum value is larger. The test compares enum order,
            // not equality.
            if (version < 1.5f)
            {
                if (changeLanguage > (eLanguage)_language)
                {
                    _language = (int)changeLanguage;
                }
            }

            _enablesound = nsound == 1;
            _enablemusic = nmusic == 1;
            _enablealarm = alarm == 1;
            _enablespeech = speech == 1;
            _enablequality = nquality == 1;

            // Pushes the loaded music and sound flags to AudioManager at once.
            AudioManager.Instance.BGAOnOff(_enablemusic);
            AudioManager.Instance.EffectOnOff(_enablesound);

            // Overrides the stored quality in memory only; the stored value changes only if
            // save_option runs later.
            if (_isLowSystem) {
                _enablequality = false;
            }
        }

        // Load All User Data Info
        public void read_information()
        {
            StaticData.WordMission.Instance.SelectNewWord();

            // Each value is restored only when its key exists, so missing keys keep the field
            // initializer. A stored value that is not valid Base64, fails decryption or does not
            // parse throws, and the loads after it do not run.
            if (PlayerPrefs.HasKey(Define.Key_isPurchase))
            {
                _isPurchase = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_isPurchase)));

            }

            if (PlayerPrefs.HasKey(Define.Key_isReview))
            {
                _isReview = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_isReview)));
            }

            // 코인
            if (PlayerPrefs.HasKey(Define.Key_Coin))
            {
                // The BigInteger is built from the decrypted decimal string that _coin.ToString()
                // wrote.
                _coin = new BigInteger(AES_Decrypt(PlayerPrefs.GetString(Define.Key_Coin)));
            }

            if (PlayerPrefs.HasKey(Define.Key_CoinTotal))
            {
                _coinTotal = new BigInteger(AES_Decrypt(PlayerPrefs.GetString(Define.Key_CoinTotal)));
            }

            // 젬
            if (PlayerPrefs.HasKey(Define.Key_GemCount))
            {
                _gemCount.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_GemCount)));
            }

            // 무기
            if (PlayerPrefs.HasKey(Define.Key_Weapon))
            {
                _weapon.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_Weapon)));
            }

            if (PlayerPrefs.HasKey(Define.Key_MaterialCount))
            {
                _materialCount.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_MaterialCount)));
            }

            if (PlayerPrefs.HasKey(Define.Key_MaterialTime))
            {
                _materialTime = long.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_MaterialTime)));
            }

            if (PlayerPrefs.HasKey(Define.Key_MaterialCount))
            {
                _materialCount.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_MaterialCount)));
            }

            if (PlayerPrefs.HasKey(Define.Key_EnergyPoint))
            {
                _energyPoint.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_EnergyPoint)));
            }

            if (PlayerPrefs.HasKey(Define.Key_StageNo))
            {
                _stageNo.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_StageNo)));
            }

            if (PlayerPrefs.HasKey(Define.Key_RelicLv))
            {
                _relicLv.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_RelicLv)));
            }

            if (PlayerPrefs.HasKey(Define.Key_RewardState))
            {
                _rewardState.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_RewardState)));
            }

            if (PlayerPrefs.HasKey(Define.Key_SkillLv))
            {
                _skillLv = long.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_SkillLv)));
            }

            if (PlayerPrefs.HasKey(Define.Key_MaterialLv))
            {
                _materialLv.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_MaterialLv)));
            }

            if (PlayerPrefs.HasKey(Define.Key_ManaPoint))
            {
                _manaPoint.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_ManaPoint)));
            }

            if (PlayerPrefs.HasKey(Define.Key_VideoLastTime))
            {
                _videoLastTime.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_VideoLastTime)));
            }

            if (PlayerPrefs.HasKey(Define.Key_PaidBufLastTime))
            {
                _paidBufLastTime.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_PaidBufLastTime)));
            }

            if (PlayerPrefs.HasKey(Define.Key_PaidBufCount))
            {
                _paidBufCount.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_PaidBufCount)));
            }

            if (PlayerPrefs.HasKey(Define.Key_BuyPackageItem))
            {
                _buyPackageItem.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_BuyPackageItem)));
            }

            if (PlayerPrefs.HasKey(Define.Key_SkillCooltime))
            {
                _skillCooltime.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_SkillCooltime)));
            }

            if (PlayerPrefs.HasKey(Define.Key_SkillKeeptime))
            {
                _skillKeeptime.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_SkillKeeptime)));
            }

            if (PlayerPrefs.HasKey(Define.Key_Mission))
            {
                _mission.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_Mission)));
            }

            if (PlayerPrefs.HasKey(Define.Key_MissionTime))
            {
                _missionTime.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_MissionTime)));
            }

            if (PlayerPrefs.HasKey(Define.Key_WordMission))
            {
                _wordMission.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_WordMission)));
            }

            if (PlayerPrefs.HasKey(Define.Key_WeaponOpenLv))
            {
                _weaponOpenLv.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_WeaponOpenLv)));
            }

            if (PlayerPrefs.HasKey(Define.Key_WeaponCount))
            {
                _weaponCount.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_WeaponCount)));
            }
            
            if (PlayerPrefs.HasKey(Define.Key_Tutorial))
            {
                _tutorialNo = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_Tutorial)));
            }

            if (PlayerPrefs.HasKey(Define.Key_Rune))
            {
                _rune.SetArray(AES_Decrypt(PlayerPrefs.GetString(Define.Key_Rune)));
            }

            if (PlayerPrefs.HasKey(Define.Key_RunePieceCount))
            {
                _runePieceCount.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_RunePieceCount)));
            }

            if (PlayerPrefs.HasKey(Define.Key_RuneSlotCount))
            {
                _runeSlotCount.Int = int.Parse(AES_Decrypt(PlayerPrefs.GetString(Define.Key_RuneSlotCount)));
            }

            // 강제 수정
            if (StaticData.SkillTable.Instance.GetLv(0) < 1)
            {
                StaticData.SkillTable.Instance.SetLv(0, 1);
            }
        }

        /// <summary>
        /// Returns the signed angle in radians from vector a to vector b, as atan2 of the cross
        /// product (with the sign as written) and the dot product. Example: a = (1, 0) and b = (0,
        /// 1) give atan2(-1, 0) = -π/2, so a counter-clockwise turn comes out negative.
        /// </summary>
        public float get_angle(float ax, float ay, float bx, float by)
        {
            return Mathf.Atan2((bx * ay) - (by * ax), (bx * ax) + (by * ay));
        }

        /// <summary>
        /// Reused on every call so drawing does not allocate new Rects.
        /// </summary>
        Rect m_rect0 = new Rect();
        Rect m_coords = new Rect();
        /// <summary>
        /// Takes a source region in texture pixels and converts it to normalized coordinates for
        /// GUI.DrawTextureWithTexCoords, so it must be called during OnGUI. The v axis is flipped
        /// because texture coordinates start at the bottom: on a 256-pixel-high texture, v = 0 with
        /// vw = 64 gives y = (256 - 64) / 256 = 0.75 and a height of 0.25.
        /// </summary>
        public void DrawTextureWithTexCoords(Texture tex, float x, float y, float w, float h, float u, float v, float uw, float vw)
        {
            float dx = tex.width;
            float dy = tex.height;

            m_rect0.Set(x, y, w, h);
            m_coords.Set(u / dx,
                        (tex.height - (v + vw)) / dy, // for directX
                            uw / dx, vw / dy);

            GUI.DrawTextureWithTexCoords(m_rect0, tex, m_coords, true);
        }

        /// <summary>
        /// Strips the "iPhone OS " prefix and parses only the major number, so "iPhone OS 14.2"
        /// gives 14. float.TryParse sets the result to 0 on failure, so an unparseable string
        /// returns 0, not -1.
        /// </summary>
        public static float iOSVersion
        {
            get
            {
                float version = -1;
                string osVersionStr = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty);
                float.TryParse(osVersionStr.Split('.')[0], out version);
                return version;
            }
        }

        public void ConnectReviewPage()
        {
            string url = "https://play.google.com/store/apps/details?id=" + Define.app_bundle_idnr + "&reviewId=0";
            Application.OpenURL(url);
        }

        public void ConnectReviewPage_Android(string bundle)
        {
            string url = "https://play.google.com/store/apps/details?id=" + bundle + "&reviewId=0";
            Application.OpenURL(url);
        }

        /// <summary>
        /// Builds an App Store link from the numeric id passed in, not from the app_idnr field.
        /// </summary>
        public void ConnectIOSAppLink(long app_idnr)
        {
            string url = "https://itunes.apple.com/app/id" + app_idnr;
            Application.OpenURL(url);
        }

        // 첫 부분 토큰 제거후 숫자로 변환
        public int GetIndexFromString(string str, string token)
        {
            // TrimStart removes any of the token's characters from the start, repeatedly, rather
            // than the token as a whole. Example: "item12" with "item" gives 12, but "a1100" with
            // token "a1" trims a, 1 and 1 and leaves "00", which is 0. A remainder that is not a
            // number makes int.Parse throw.
            string strTmp = str.TrimStart(token.ToCharArray());
            int rIndex = int.Parse(strTmp);
            return rIndex;
        }

        // 비트 플래그 설정
        public static bool GetFlag(uint flag, uint c)
        {
            // True when any bit of c is set in flag, not only when all of them are.
            return (flag & c) != 0;
        }

        /// <summary>
        /// ORs c in only when none of its bits are present. Example: flag 0101 with c 0011 shares
        /// bit 0001, so flag comes back unchanged as 0101.
        /// </summary>
        public static uint SetFlag(uint flag, uint c)
        {
            if ((flag & c) == 0)
            {
                flag |= c;
            }
            return flag;
        }

        #region Bezier
        // 2차 베지어 
        public void GetBezierCurv3D(ref Vector3 outv, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            // Quadratic Bezier (1-t)² p1 + 2(1-t)t p2 + t² p3, written into outv per axis; t is
            // not clamped. At t = 0.5 the result is 0.25 p1 + 0.5 p2 + 0.25 p3.
            float tsq, mtsq;
            tsq = t * t;
            mtsq = 1.0f - t;
            mtsq = mtsq * mtsq;

            outv.x = p1.x * mtsq + 2 * p2.x * (1.0f - t) * t + p3.x * tsq;
            outv.y = p1.y * mtsq + 2 * p2.y * (1.0f - t) * t + p3.y * tsq;
            outv.z = p1.z * mtsq + 2 * p2.z * (1.0f - t) * t + p3.z * tsq;
        }

        /// <summary>
        /// Shared scratch vector for GetBezierCurv2D and GetLinerVector2D; Vector2 is a struct, so
        /// each caller receives its own copy.
        /// </summary>
        Vector2 outv2d = new Vector2(0, 0);
        public Vector2 GetBezierCurv2D(Vector2 p1, Vector2 p2, Vector2 p3, float t)
        {
            float tsq, mtsq;
            tsq = t * t;
            mtsq = 1.0f - t;
            mtsq = mtsq * mtsq;

            outv2d.x = p1.x * mtsq + 2 * p2.x * (1.0f - t) * t + p3.x * tsq;
            outv2d.y = p1.y * mtsq + 2 * p2.y * (1.0f - t) * t + p3.y * tsq;

            return outv2d;
        }

        // 선형 그리기, 선형 차감, 달리기, 증감
        public float GetLinderFloat(float p1, float p2, float starttime, float endtime, float curtime)
        {
            // If starttime is above endtime it is moved down to endtime, which makes the span 0.
            // With a span of 0, a positive curtime gives p2, a negative one gives p1, and curtime
            // 0 gives NaN.
            if (starttime > endtime)
            {
                starttime = endtime;
            }

            // curtime is divided directly by the span endtime - starttime, so it acts as the time
            // elapsed since the start, and t is then clamped to 0 to 1. Example: from 0 to 10 over
            // a span of 2 with curtime 0.5, t = 0.25 and the result is 2.5.
            float t = curtime / (endtime - starttime);
            if (t > 1.0f)
            {
                t = 1.0f;
            }
            if (t < 0.0f)
            {
                t = 0.0f;
            }

            return p1 * (1.0f - t) + p2 * t;
        }

        /// <summary>
        /// Applies the same timing rule as GetLinderFloat, per axis, and writes into the shared
        /// outv2d.
        /// </summary>
        public Vector2 GetLinerVector2D(Vector2 p1, Vector2 p2, float starttime, float endtime, float curtime)
        {
            if (starttime > endtime)
            {
                starttime = endtime;
            }

            float t = curtime / (endtime - starttime);
            if (t > 1.0f)
            {
                t = 1.0f;
            }
            if (t < 0.0f)
            {
                t = 0.0f;
            }

            outv2d.x = p1.x * (1.0f - t) + p2.x * t;
            outv2d.y = p1.y * (1.0f - t) + p2.y * t;

            return outv2d;
        }
        #endregion

        // 인앱 정보
        public void init_purchase()
        {
            // Initializes the Prime31 Google in-app billing plugin with the app's license public
            // key.
            string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

            Prime31.GoogleIAB.init(publicKey);
        }

        #region Methods
        /// <summary>
        /// Stretches only for screens taller than the reference. 640x1067 gives a reference ratio
        /// of about 1.667, and a 1080x2340 screen has 2.167, so scale is 1.3; wider screens return
        /// with no change. Cameras on the two GUI3D layers multiply their current field of view, so
        /// a second call applies the factor again, while every other camera gets its orthographic
        /// size set to the scale itself.
        /// </summary>
        public void SubmitScreenRatio(Camera[] cameras)
        {
            float ratioA = (float)target_screen_height / (float)target_screen_width;
            float ratioB = (float)Screen.height / (float)Screen.width;

            if (ratioB < ratioA)
            {
                return;
            }

            float scale = ratioB / ratioA;


            foreach (Camera cam in cameras)
            {
                if (cam == null)
                {
                    continue;
                }

                if (cam.gameObject.layer == LayerMask.NameToLayer("GUI3DBack") ||
                    cam.gameObject.layer == LayerMask.NameToLayer("GUI3DViewport"))
                {
                    cam.fieldOfView = cam.fieldOfView * scale;
                }
                else
                {
                    cam.orthographicSize = scale;
                }
            }
        }

        /// <summary>
        /// Null objects are ignored. The delegate is added with +=, so adding the same one twice
        /// makes it fire twice.
        /// </summary>
        public void AddClickEventListener(GameObject go, UIEventListener.VoidDelegate delegateFunction)
        {
            if (go == null)
            {
                return;
            }

            UIEventListener.Get(go).onClick += delegateFunction;
        }

        public void AddPressEventListener(GameObject go, UIEventListener.BoolDelegate delegateFunction)
        {
            if (go == null)
            {
                return;
            }

            UIEventListener.Get(go).onPress += delegateFunction;
        }

        // 캐릭터이미지, 상점이미지
        public void SaveImageToLocal(string imageURL, Texture2D tex)
        {
            // The local file name is the last segment of the URL, so two URLs ending in the same
            // file name share one file and the later save overwrites it. URLs shorter than four
            // characters are ignored.
            if (imageURL == null || imageURL.Length < 4)
            {
                return;
            }

            string fileName = Path.GetFileName(imageURL);

            string mPath = Define.dataPath;
            string path = mPath + "/" + fileName;

            byte[] bytes = tex.EncodeToPNG();
            File.WriteAllBytes(path, bytes);
            bytes = null;
        }

        // 웹에서 받아온 텍스쳐 등에서 경로값으로 파일이름을 추출하여 로컬 파일 경로에서만 찾아준다. 있을때는 true를, 없을때는 false
        public bool GetImageFromLocal(string imageURL, ref Texture2D tex)
        {
            if (imageURL == null || imageURL.Length < 4)
            {
                return false;
            }

            if (imageURL.Contains("http://") == false && imageURL.Contains("https://") == false)
            {
                return false;
            }

            string fileName = Path.GetFileName(imageURL);
            string path = Define.dataPath + "/" + fileName;

            if (File.Exists(path) == false)
            {
                return false;
            }

            byte[] bytes = File.ReadAllBytes(path);
            if (bytes != null)
            {
                // On a hit, tex is replaced by a new texture, which LoadImage resizes to the
                // stored image.
                tex = new Texture2D(1, 1, TextureFormat.RGBA32, false);
                tex.LoadImage(bytes);
                tex.Apply();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unclamped inverse of GetRateValue. Example: min 10 and max 20 with value 15 give 0.5,
        /// and value 25 gives 1.5; min equal to max divides by zero.
        /// </summary>
        public float GetRatePer(float min, float max, float value)
        {
            float all = max - min;
            float my = value - min;
            float percent = my / all;
            return percent;
        }

        /// <summary>
        /// Example: min 10, max 20 and per 0.5 give 15.
        /// </summary>
        public float GetRateValue(float min, float max, float per)
        {
            float all = max - min;
            float my = all * per;
            float y = my + min;

            return y;
        }

        /// <summary>
        /// Loads a prefab by Resources path and parents it first, so the scale and position set
        /// next are local to the parent. Returns null if the prefab has no UIPanel.
        /// </summary>
        public UIPanel CreateUIPanel(Transform parent, string filename, Vector3 pos, Vector3 scale)
        {
            GameObject go = GameObject.Instantiate(Resources.Load(filename)) as GameObject;
            go.transform.parent = parent;
            go.transform.localScale = scale;
            go.transform.localPosition = pos;
            go.SetActive(true);

            return go.GetComponent<UIPanel>();
        }

        /// <summary>
        /// Acts only on active objects whose own BoxCollider state differs from the wanted one, so
        /// a button already in that state is not recoloured.
        /// </summary>
        public void UpdateButtonEnable(GameObject go, bool isEnable)
        {
            if (go.activeSelf)
            {
                BoxCollider c = go.GetComponent<BoxCollider>();
                if (c != null && c.enabled != isEnable)
                {
                    SetButtonEnable(go, isEnable);
                }
            }
        }

        /// <summary>
        /// Tints every active child UISprite and UITexture white when enabled or gray when
        /// disabled, skipping those tagged "Exception", then switches the colliders.
        /// GetComponentInChildren checks the object itself first, so comp0 and comp1 are the same
        /// collider when the root has one. Inactive children are not found by these searches.
        /// </summary>
        public void SetButtonEnable(GameObject but, bool isEnable)
        {
            if (but == null)
            {
                return;
            }

            UISprite[] sprites = but.GetComponentsInChildren<UISprite>();
            foreach (UISprite sprite in sprites)
            {
                if (sprite.tag == "Exception")
                {
                    continue;
                }

                Color targetColor = isEnable ? Color.white : Color.gray;
                if (targetColor != sprite.color)
                {
                    sprite.color = targetColor;
                }
            }

            UITexture[] textures = but.GetComponentsInChildren<UITexture>();
            foreach (UITexture texture in textures)
            {
                if (texture.tag == "Exception")
                {
                    continue;
                }

                Color targetColor = isEnable ? Color.white : Color.gray;
                if (targetColor != texture.color)
                {
                    texture.color = targetColor;
                }
            }

            // 버튼 충돌 On Off
            BoxCollider comp0 = but.GetComponentInChildren<BoxCollider>();
            if (comp0 != null && comp0.enabled != isEnable)
            {
                comp0.enabled = isEnable;
            }

            BoxCollider comp1 = but.GetComponent<BoxCollider>();
            if (comp1 != null && comp1.enabled != isEnable)
            {
                comp1.enabled = isEnable;
            }
        }

        // 화면 캡쳐(임시 경로에 저장)
        public IEnumerator ScreenshotEncode(string output_filename, UIEventListener.VoidDelegate callBack = null)
        {
            // A coroutine, to be started with StartCoroutine. It waits for the end of the frame so
            // the finished frame can be read with ReadPixels, yields one frame before encoding,
            // writes the PNG under dataPath, destroys the texture, waits half a second and then
            // calls callBack with null.
            yield return new WaitForEndOfFrame();

            var texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            texture.Apply();


            yield return 0;

            var bytes = texture.EncodeToPNG();
            File.WriteAllBytes(Define.dataPath + "/" + output_filename, bytes);

            GameObject.DestroyObject(texture);
            yield return new WaitForSeconds(0.5f);

            if (callBack != null)
            {
                callBack(null);
            }
        }

        // 값 시간의 차이 구하기
        public TimeSpan DeltaTime(long lFirstTime, long lSecondTime)
        {
            // Both values must be DateTime.ToBinary results; the span is positive when the second
            // time is later.
            DateTime firstTime = DateTime.FromBinary(lFirstTime);
            DateTime secondTime = DateTime.FromBinary(lSecondTime);

            return secondTime - firstTime;
        }

        // 배열 1,2,3 . -> 배열 [1][2][3]반환
        public int[] ConvertStringToIntArray(string strContent)
        {
            // Removes spaces, splits on commas and parses each part: "1, 2,3" gives [1, 2, 3].
            // Null or empty input returns null, and an empty part, such as the one a trailing
            // comma leaves, makes int.Parse throw.
            int[] ansInt = null;

            if (strContent != null && strContent.Length > 0)
            {
                strContent = strContent.Replace(" ", string.Empty);
                string[] arrContentStr = strContent.Split(',');
                if (arrContentStr.Length > 0)
                {
                    ansInt = new int[arrContentStr.Length];
                    for (int i = 0; i < arrContentStr.Length; ++i)
                    {
                        ansInt[i] = int.Parse(arrContentStr[i]);
                    }
                }
            }

            return ansInt;
        }

        /// <summary>
        /// Inverse of ConvertStringToIntArray: [1, 2, 3] gives "1,2,3", and an empty array gives an
        /// empty string.
        /// </summary>
        public string ConvertIntArrayToString(int[] array)
        {
            string str = string.Empty;
            for (int i = 0; i < array.Length; ++i)
            {
                if (i == array.Length - 1)
                {
                    str = str + array[i].ToString();
                    continue;
                }

                str = str + array[i].ToString() + ",";
            }

            return str;
        }

        /// <summary>
        /// Loads a prefab and takes the first sprite attached to its SpriteRenderer. It puts that
        /// sprite on every key frame of the component named bone in each clip of anim, then
        /// destroys the temporary object. Only the first component with that name in each clip is
        /// changed.
        /// </summary>
        public void ChangeSpriteEasy2d(EasyMotion2D.SpriteAnimation anim, string bone, string swap_sprite)
        {
            GameObject go = GameObject.Instantiate(Resources.Load(swap_sprite)) as GameObject;
            if (go == null)
            {
                return;
            }

            EasyMotion2D.SpriteRenderer renderer = go.GetComponent<EasyMotion2D.SpriteRenderer>();
            EasyMotion2D.Sprite sprite = renderer.GetAttachSprite(0);
            if (sprite == null)
            {
                GameObject.Destroy(go);
                return;
            }

            EasyMotion2D.SpriteAnimationClip[] clips = EasyMotion2D.SpriteAnimationUtility.GetAnimationClips(anim);
            foreach (EasyMotion2D.SpriteAnimationClip clip in clips)
            {
                for (int j = 0; j < clip.subComponents.Length; ++j)
                {
                    EasyMotion2D.SpriteAnimationComponent comp = clip.subComponents[j];
                    if (comp.name.Equals(bone))
                    {
                        for (int i = 0; i < comp.keyFrames.Length; ++i)
                        {
                            comp.keyFrames[i].SetSprite(sprite);
                        }
                        break;
                    }
                }
            }

            GameObject.Destroy(go);
        }

        /// <summary>
        /// True when the text has a space or any of these characters: ~ ! @ # $ % ^ &amp; * ( ) = +
        /// | \ / : ; ? " &lt; &gt; '. Underscore, hyphen, period and comma pass, so "name_1"
        /// returns false and "my name" returns true.
        /// </summary>
        public bool CheckingSpecialText(string txt)
        {
            string checkstring = "[~!@\\#$%^&*\\()\\=+|\\\\/:;?\"<>' ]";
            Regex rx = new Regex(checkstring);
            return rx.IsMatch(txt);
        }

        public string EscapeURL(string url)
        {
            return WWW.EscapeURL(url).Replace("+", "%20");
        }

        // 숫자를 각 자리별 comma로 구분하기
        public string NumberToSpecialUnit(BigInteger point)
        {
            return NumberToSpecialUnit(point.ToString());
        }

        // 숫자를 각 자리별 comma로 구분하기
        private string[] _alphabet =
        {
                "K",
                "M",
                "B",
                "T",
                "aa",
                "bb",
                "cc",
                "dd",
                "ee",
                "ff",
                "gg",
                "hh",
                "ii",
                "jj",
                "kk",
                "ll",
                "mm",
                "nn",
                "oo",
                "pp",
                "qq",
                "rr",
                "ss",
                "tt",
                "uu",
                "vv",
                "ww",
                "xx",
                "yy",
                "zz",
        };
        /// <summary>
        /// Expects a string of digits. It inserts a comma before every group of three digits
        /// counted from the right, keeps the first group plus one more digit, turns the comma into
        /// a point and adds a suffix. Example: "1234567" has 7 characters and 7 / 3 = 2 groups; it
        /// becomes "1,234,567", is cut to "1,2" and returns "1.2M". "123456" gives 6 / 3 = 2, minus
        /// 1 for the exact multiple, so "123,456" becomes "123.4K".
        /// </summary>
        public string NumberToSpecialUnit(string strPoint)
        {
            // Strings under four characters, meaning 999 and below, come back unchanged.
            if (strPoint.Length < 4) return strPoint;

            var charCount = strPoint.Length;

            // 만단위 디멘젼 개수(b, m, k,...)
            var unitDimensionCount = charCount / 3;

            if (charCount % 3 == 0)
                unitDimensionCount--;

            var orgChars = strPoint.ToCharArray();

            // 최대 세글귀마다 하나씩 반점(,)이 추가됨.
            var chars = new char[charCount + unitDimensionCount];

            var ti = charCount - 1;
            var chi = chars.Length - 1;
            var i = 0;

            for (; ti >= 0; ti--)
            {
                chars[chi--] = orgChars[ti];

                // No comma is written before the first character.
                if (ti <= 0) continue;

                if (((++i) % 3) == 0)
                {
                    chars[chi--] = ',';

                    i = 0;
                }
            }

            var str = new string(chars);
            var index = str.IndexOf(",", 0, StringComparison.CurrentCulture);

            str = str.Substring(0, index + 2);
            str = str.Replace(",", ".");

            if (unitDimensionCount > 0)
            {
                if (unitDimensionCount > _alphabet.Length)
                    unitDimensionCount = _alphabet.Length;

                // The suffix comes from _alphabet by the number of thousand groups: 1 gives K and
                // 2 gives M. Counts past the array's length use its last entry.
                str += _alphabet[unitDimensionCount - 1];
            }

            return str;
        }

        // 날짜의 차이를 반환, 문자열에서 숫자시간으로 환산
        public int GetDayCount(DateTime a, DateTime b)
        {
            int dayCount = 0;

            // Returns the absolute number of whole days between a and b. When they are less than
            // 24 hours apart, it returns 1 if the day of month differs and 0 otherwise. Example:
            // 23:00 and 01:00 the next day are 2 hours apart on different days, so the result is
            // 1.
            TimeSpan v = a - b;
            if (v.Days != 0)
            {
                dayCount = Mathf.Abs(v.Days);
            }
            else
            {
                if (a.Day != b.Day)
                {
                    dayCount = 1;
                }
            }

            return dayCount;
        }

        #region Gamecenter
        /// <summary>
        /// Returns an empty string when offline or when Play Games services has no local player
        /// info.
        /// </summary>
        public string GetGameCenterIdnr()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return string.Empty;
            }

            string strID = string.Empty;
            Prime31.GPGPlayerInfo info = Prime31.PlayGameServices.getLocalPlayerInfo();
            if (info != null)
            {
                strID = info.playerId;
            }
            return strID;
        }

        /// <summary>
        /// The Play Games calls in this region do nothing when no network is reachable.
        /// </summary>
        public void LoginGameCenter()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return;
            }

            Prime31.PlayGameServices.attemptSilentAuthentication();
        }

        public void ShowLeadboard()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return;
            }

            Prime31.PlayGameServices.showLeaderboards();
        }

        public void ShowAchievement()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return;
            }

            Prime31.PlayGameServices.showAchievements();
        }

        public bool isSignedGameCenter()
        {
            if (Prime31.PlayGameServices.isSignedIn() == false)
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Each stored entry is Base64 ciphertext that AES_Decrypt turns into an app identifier,
        /// which NativeBinding.AppInstalled then checks. Returns true at the first installed match.
        /// </summary>
        public bool isExistInAppHackingTool()
        {
            string[] sub_tools = new string[] { "jK9rPYd6aJjqIBieMlP6jqOSqQ6/rKeJh1835Wbgpd0=", "4bE7M3fGcsYhfudQ03A0HA==",
                                            "7nfbEqHE5ElO2XGAJWGgfQ==", "O2kDLuOqlSMqRzbMNXbfSw==",
                                            "SRtZ57RO2gGAqW4/jYW2oKQYD5VaH9/K0ycAMjYv22s=", "Z1c5CRPDevTNrVcVhLLuFg==" };

            for (int i = 0; i < sub_tools.Length; i++)
            {
                string str = Define.AES_Decrypt(sub_tools[i]);
                if (NativeBinding.AppInstalled(str))
                {//  App is installed
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Formats red, green and blue as uppercase hex in brackets, ignoring alpha: (255, 128, 0)
        /// gives "[FF8000]".
        /// </summary>
        public string HexConverter(Color32 c)
        {
            return "[" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + "]";
        }

        public string ReplaceString(string strSource, string strOld, string strNew)
        {
            return strSource.Replace(strOld, strNew);
        }

        /// <summary>
        /// XORs each UTF-16 character with the low 16 bits of key, so running the result through
        /// again with the same key restores the input. Example: 'A' (0x41) with key 0x20 gives 'a'.
        /// </summary>
        public static string XOR_EncryptDecrypt(string str, uint key)
        {
            char[] data = str.ToCharArray();
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (char)(data[i] ^ key);
            }
            return new string(data);
        }

        /// <summary>
        /// Removes every remove string from source, then splits on any single character of token.
        /// Example: token "," with source "[1,2]" and removals "[" and "]" gives {"1", "2"}.
        /// </summary>
        public static string[] split_string(string token, string source, params string[] remove)
        {
            if (remove != null && remove.Length > 0)
            {
                for (int i = 0; i < remove.Length; i++)
                {
                    string replacement = remove[i];
                    source = source.Replace(replacement, string.Empty);
                    source = source.Replace(replacement, string.Empty);
                }
            }
            return source.Split(token.ToCharArray());
        }
        #endregion 기타 함수들

        /// <summary>
        /// AES-128 in CBC mode with PKCS7 padding. The key is the UTF-8 passphrase truncated or
        /// zero-padded to 16 bytes, and the same bytes serve as the IV. Every setting must match
        /// AES_Encrypt, or saved values cannot be read. Input is Base64 and output is UTF-8; bad
        /// Base64 or bad padding throws.
        /// </summary>
        public static string AES_Decrypt(string textToDecrypt)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Mode = System.Security.Cryptography.CipherMode.CBC;
            rijndaelCipher.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.BlockSize = 128;

            byte[] encryptedData = Convert.FromBase64String(textToDecrypt);
            byte[] pwdBytes = Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
            byte[] keyBytes = new byte[16];
            int len = pwdBytes.Length;

            if (len > keyBytes.Length)
            {
                len = keyBytes.Length;
            }

            Array.Copy(pwdBytes, keyBytes, len);
            rijndaelCipher.Key = keyBytes;
            rijndaelCipher.IV = keyBytes;

            byte[] plainText = rijndaelCipher.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            return Encoding.UTF8.GetString(plainText);
        }

        /// <summary>
        /// Mirrors AES_Decrypt with identical settings and returns the ciphertext as Base64 for
        /// PlayerPrefs.
        /// </summary>
        public static string AES_Encrypt(string textToEncrypt)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Mode = System.Security.Cryptography.CipherMode.CBC;
            rijndaelCipher.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.BlockSize = 128;

            byte[] pwdBytes = Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
            byte[] keyBytes = new byte[16];
            int len = pwdBytes.Length;

            if (len > keyBytes.Length)
            {
                len = keyBytes.Length;
            }

            Array.Copy(pwdBytes, keyBytes, len);
            rijndaelCipher.Key = keyBytes;
            rijndaelCipher.IV = keyBytes;

            ICryptoTransform plainText = rijndaelCipher.CreateEncryptor();

            byte[] plainTextBytes = Encoding.UTF8.GetBytes(textToEncrypt);

            return Convert.ToBase64String(plainText.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length));
        }

        #region GZip
        /// <summary>
        /// True only for a non-empty string longer than maxLen; with the default of 1, "ab" passes
        /// and "a" does not.
        /// </summary>
        public static bool isVilidateString(string msg, int maxLen = 1)
        {
            if (string.IsNullOrEmpty(msg) == true)
            {
                return false;
            }

            if (msg.Length <= maxLen)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The output is a 4-byte length prefix written by BinaryWriter, followed by the BZip2
        /// stream, all as Base64; GetUnCompressed expects exactly this layout. Text is encoded as
        /// ASCII, so characters outside ASCII are not kept.
        /// </summary>
        public static string GetCompressed(string sBuffer)
        {
            MemoryStream ms = null;
            BZip2OutputStream zipStream = null;
            string sResult;
            try
            {
                ms = new MemoryStream();
                int length = sBuffer.Length;
                using (BinaryWriter writer = new BinaryWriter(ms, Encoding.ASCII))
                {
                    writer.Write(length);
                    zipStream = new BZip2OutputStream(ms);
                    zipStream.Write(Encoding.ASCII.GetBytes(sBuffer), 0, sBuffer.Length);
                    // Closing the BZip2 stream finishes the compressed data, so ToArray must come
                    // after it.
                    zipStream.Close();
                    sResult = Convert.ToBase64String(ms.ToArray());
                    ms.Close();
                    writer.Close();
                }
            }
            finally
            {
                if (zipStream != null) zipStream.Dispose();
                if (ms != null) ms.Dispose();
            }
            return sResult;
        }

        /// <summary>
        /// Reads the length prefix first to size the output buffer, then decompresses into that
        /// buffer and decodes the bytes as ASCII.
        /// </summary>
        public static string GetUnCompressed(string compbytes)
        {
            string sResult;
            MemoryStream ms = null;
            BZip2InputStream zipStream = null;
            try
            {
                byte[] compressed = Convert.FromBase64String(compbytes);
                ms = new MemoryStream(compressed);
                using (BinaryReader reader = new BinaryReader(ms, Encoding.ASCII))
                {
                    int decompressedLength = reader.ReadInt32();
                    zipStream = new BZip2InputStream(ms);
                    byte[] decompressed = new byte[decompressedLength];
                    zipStream.Read(decompressed, 0, decompressed.Length);
                    zipStream.Close();
                    ms.Close();
                    sResult = Encoding.ASCII.GetString(decompressed);
                    reader.Close();
                }
            }
            finally
            {
                if (zipStream != null) zipStream.Dispose();
                if (ms != null) ms.Dispose();
            }

            return sResult;
        }
        #endregion GZip
    }
}
