/*
 * Holds the session-wide game state: the player's stored coin total, best and cumulative records,
 * and the reset and end-of-run sequences. Values persist in PlayerPrefs as one-element int arrays
 * through PlayerPrefsX, each read back with [0]. Start seeds the coin total from an XML default
 * when no total is saved, shows it, and creates any missing record keys. GameResultAction later
 * folds a finished run into those records and the coin total, while GameInit and RestartGame reset
 * the player variables and GUI for a new run.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;

public class GameManager : MonoBehaviour {
   /// <summary>
   /// Static handle assigned in Start, so it is null before that runs.
   /// </summary>
   public static GameManager instance;
   public string[] PropKey;
   public string PlayerCoinKey;
   public GameObject[] AllCharacter;
   public PlayerVar PlayerVarManager;
   public GameAudioControler GameAudioManager;
   public TestFingerEvent MobileInput;
   public GameGUIManager GUIManager;
   public PropManager m_PropManager;
   public GameObject ItemProtection;
   public GameObject ItemRocket;
   public GameObject ItemTimeFunnel;
   public GameObject ItemMagnet;
   public int BarrierCount = 0;

   public GameObject AllObjectItemParent;

   [HideInInspector]
   public Player PlayerInfo = new Player();

   void Start() {
      instance = this;
      // A saved total wins; the XML default is used only when the key has never been written.
      if (PlayerPrefs.HasKey(PlayerCoinKey)) {
         PlayerInfo.TotalCoin = PlayerPrefsX.GetIntArray(PlayerCoinKey)[0];
      }
      else {
         TextAsset textScene = (TextAsset)Resources.Load("XML/DefaultPlayerConfig", typeof(TextAsset));
         try{

          XmlDocument docScene = new XmlDocument();
          docScene.LoadXml(textScene.text);
          // Each element of the root writes the same key, so the last element's defaultCoin is the
          // one kept.
          foreach (XmlElement node in docScene.DocumentElement) {
             int defaultCoin = int.Parse(node.Attributes["defaultCoin"].Value);
             PlayerPrefsX.SetIntArray(PlayerCoinKey, new int[] { defaultCoin });
          }
         }catch(System.Exception){
         }
      }

      GUIManager.CoinTextShow(GetPlayerTotalCoin());
      // Keeps the device screen from dimming during play.
      Screen.sleepTimeout = SleepTimeout.NeverSleep;
      InitGameScore();
   }

   /// <summary>
   /// Collects the memory.
   /// </summary>
   public void CollectMemory() {
      GC.Collect();
      Resources.UnloadUnusedAssets();
   }

   /// <summary>
   /// Sets the player total coin.
   /// </summary>
   public void SetPlayerTotalCoin(int coin) {
      // Overwrites the total rather than adding to it; callers pass the already summed value.
      PlayerPrefsX.SetIntArray(PlayerCoinKey, new int[] { coin });
   }

   /// <summary>
   /// Gets the player total coin.
   /// </summary>
   public int GetPlayerTotalCoin() {
      int totalCoin = 0;
      // Returns 0 when the key is absent instead of reading a missing array.
      if (PlayerPrefs.HasKey(PlayerCoinKey)) {
         totalCoin = PlayerPrefsX.GetIntArray(PlayerCoinKey)[0];
      }
      return totalCoin;
   }

   public GameObject InstantiatePlayer(){
      return null;
   }

   /// <summary>
   /// 游戏结束 协同
   /// </summary>
   /// <returns>The result action.</returns>
   /// <param name="score">Score.</param>
   /// <param name="distance">Distance.</param>
   /// <param name="coin">Coin.</param>
   /// <param name="lap">Lap.</param>
   /// <param name="delaySeconds">Delay seconds.</param>
   public IEnumerator GameResultAction(int score, int distance, int coin, int lap, float delaySeconds) {
      // Runs as a coroutine; the result screen appears only after delaySeconds have passed.
      yield return new WaitForSeconds(delaySeconds);

      GlobalVariables.IsShowStartGUI = false;
      GUIManager.ShowGameResult();
      GUIManager.SetResultText(score, distance, coin, lap);
      // The lap record is taken from PlayerVarManager.Lap; the lap argument only feeds the
      // displayed result.
      SetGameScore(score, distance, coin, PlayerVarManager.Lap);
      // The run's coins are added to the stored total, e.g. 1200 saved plus 35 collected stores
      // 1235, and the label is then refreshed.
      SetPlayerTotalCoin(GetPlayerTotalCoin() + coin);
      GUIManager.CoinTextShow(GetPlayerTotalCoin());
   }

   /// <summary>
   /// Players the resume.
   /// </summary>
   public IEnumerator PlayerResume(float delaySeconds, CharacterControl control) {
      yield return new WaitForSeconds(delaySeconds);
      // After the delay the character's animation is reset and Revive's animation coroutine is
      // started on this manager.
      CharacterControl.instance.ResetAnimationAfterDieed();

      StartCoroutine(Revive.instance.StartAnimation());
   }

   public int GetPropTime(PropType type) {
      return m_PropManager.GetPropTime(type);
   }

   /// <summary>
   /// 初始化游戏最佳成绩
   /// </summary>
   public void InitGameScore() {
      // Each record key is created with 0 if missing, which SetGameScore depends on when it reads
      // the totals without a HasKey check.
      int score = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerBestScore)) {
         score = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerBestScore)[0];
      }
      else {
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerBestScore, new int[] { 0 });
      }

      int coins = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerMostCoins)) {
         coins = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerMostCoins)[0];
      }
      else {
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerMostCoins, new int[] { 0 });
      }

      int distance = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerFarthestDistance)) {
         distance = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0];
      }
      else {
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerFarthestDistance, new int[] { 0 });
      }

      int totalCoin = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerTotalCoins)) {
         totalCoin = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0];
      }
      else {
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[] { 0 });
      }

      int totalDistance = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerTotalDistance)) {
         totalDistance = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalDistance)[0];
      }
      else {
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalDistance, new int[] { 0 });
      }
      int totalLap = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerTotalLap)) {
         totalLap = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalLap)[0];
      }
      else {
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalLap, new int[] { 0 });
      }
      // The GUI receives the six stored values, or zeros for keys just created.
      GUIManager.SetGameScore(score, coins, distance, totalCoin, totalDistance, totalLap);
   }

   /// <summary>
   /// 设置游戏最佳成绩
   /// </summary>
   public void SetGameScore(int score, int distance, int coin, int totalLap) {
      int playerBestScore = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerBestScore)) {
         playerBestScore = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerBestScore)[0];
      }
      // Best score, most coins and farthest distance only change when beaten, e.g. stored 500 and
      // score 620 saves 620, while score 480 leaves 500.
      if (score > playerBestScore) {
         playerBestScore = score;
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerBestScore, new int[] { playerBestScore });
      }

      int playerMostCoins = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerMostCoins)) {
         playerMostCoins = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerMostCoins)[0];
      }
      if (coin > playerMostCoins) {
         playerMostCoins = coin;
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerMostCoins, new int[] { playerMostCoins });
      }

      int playerFarthestDistance = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerFarthestDistance)) {
         playerFarthestDistance = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0];
      }
      if (distance > playerFarthestDistance) {
         playerFarthestDistance = distance;
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerFarthestDistance, new int[] { playerFarthestDistance });
      }
      int playerTotalLap = 0;
      if (PlayerPrefs.HasKey(GlobalVariables.PlayerTotalLap)) {
         playerTotalLap = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalLap)[0];
      }
      // The lap value is also kept as a maximum, not summed across runs.
      if (totalLap > playerTotalLap) {
         playerTotalLap = totalLap;
         PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalLap, new int[] { playerTotalLap });
      }
      // Totals accumulate: this run's coins and distance are added to the stored sums.
      int playerTotalCoins = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0] + coin;
      PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[] { playerTotalCoins });
      int playerTotalDistance = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalDistance)[0] + distance;
      PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalDistance, new int[] { playerTotalDistance });
      // Shows the updated records; records that were not beaten keep their stored values.
      GUIManager.SetGameScore(playerBestScore, playerMostCoins, playerFarthestDistance, playerTotalCoins, playerTotalDistance, playerTotalLap);
   }

   public void GameInit() {
      // Resets GUI, magnet, camera, hero pose and every per-run PlayerVar setting before a new
      // run; the speed and timing values here are the start-of-run defaults.
      GameGUIManager.instance.CanclePauseCollider();

      PropMagnet.target.CloseThis();
      GUIManager.ShowGameScore(0f);
      GUIManager.ShowGameGold(0f);
      GameGUIManager.instance.ShowGameLife(PlayerVar.Life);
      GUIManager.CameraInit();
      // Rotation is zeroed before the position reset, because ResetPlayerPositionAndRotation tilts
      // the hero with a relative Rotate.
      HeroSelect.instance.ResetRotate();
      HeroSelect.instance.ResetPlayerPositionAndRotation();
      PlayerVarManager.HorizontalSpeed = 15f;
      PlayerVarManager.LastAttackTime = -50f;
      PlayerVarManager.AttackTimeOut = 2f;
      // Fresh instances discard any glide, corner, boost, slow, magnet, shield and turn state left
      // from the last run.
      PlayerVarManager.JumpGlideVar = new JumpGlideVar();
      PlayerVarManager.CornerVariable = new CornerVariables();
      PlayerVarManager.AccelerVar = new AccelerVar();
      PlayerVarManager.SlowVar = new SlowVar();
      PlayerVarManager.ScoreAddRate = 100;
      PlayerVarManager.MagnetVar = new MagnetVar();
      PlayerVarManager.ProtectVar = new ProtectVar();
      PlayerVarManager.TurnVar = new TurnVar();
      Camera.main.GetComponent<SmoothFollow>().isJump = false;
      GUIManager.BackGroundMusicInit();
   }

   public void RestartGame() {
      // The reset must complete before GameStart starts as a coroutine.
      GameInit();
      StartCoroutine(GUIManager.GameStart());
   }
}
