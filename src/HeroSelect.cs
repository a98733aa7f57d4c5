/*
 * Keeps three hero objects under this transform and makes one of them the active player. Start
 * finds them by child name, hides all three and selects Hero1. setHero parks the previous hero at
 * the initial spot under its real name and activates the new one. It then sets move speed, gravity
 * and lives, places the hero at the begin point and renames it "Player" so other code can find it.
 */
using UnityEngine;

public class HeroSelect : MonoBehaviour {

    public GameObject heroMark1;
    public GameObject heroMark2;
    public GameObject heroMark3;
    
    public static HeroSelect instance;

    /// <summary>
    /// Always the currently selected hero, which carries the name "Player" while selected.
    /// </summary>
    public static GameObject hero;
    public Hero heroType;

    private GameObject hero1;
    private GameObject heroRed;
    private GameObject heroLast;
    private GameObject beginPObj;   //起始点

    public float Hero1MoveSpeed = 18;
    public float Hero2MoveSpeed = 21f;
    public float Hero3MoveSpeed = 23;

    /// <summary>
    /// Taken from Hero1 and used as the parking spot for whichever hero is deselected.
    /// </summary>
    private Vector3 initPosition;
    private string lastBeselectHeroName;
    

    private string nameHero1 = "Hero1";
    private string nameRed = "HeroRed";
    private string nameLast = "hero_biefu";
    void Start() {
        instance = this;

        foreach (Transform t in transform) {
            if (t.name == nameHero1) {
                hero1 = t.gameObject;
                hero1.active = false;
                initPosition = hero1.transform.position;
            }  else if (t.name == nameRed) {
                heroRed = t.gameObject;
                heroRed.active = false;
            } else if (t.name == nameLast) {
                heroLast = t.gameObject;
                heroLast.active = false;
            } else if (t.name == "BeginPoint") {
                beginPObj = t.gameObject;               
            }  
        }

        heroType = Hero.Hero1;
        lastBeselectHeroName = nameHero1;

        // setHero deactivates the current hero first, so hero must be non-null before the first
        // call.
        hero = hero1;
        setHero(Hero.Hero1);

        heroMark1.active = false;
    }

    public void ResetRotate() {

        hero.transform.rotation = Quaternion.Euler(0f,0f,0f);
    }

    public void setHero(Hero h) {
        hero.active = false;
        heroType = h;

        ResetRotate();

        // The outgoing hero is named "Player" at this point, so its saved real name is restored
        // before parking it.
        hero.name = lastBeselectHeroName;
        hero.transform.position = initPosition;

        hero.GetComponent<CharacterControl>().enabled = false;

        // A value outside the three cases keeps the previous hero but still reactivates and
        // re-places it.
        switch (h) {
            case Hero.Hero1:
                hero = hero1;
                hero.name = nameHero1;
                PlayerVar.MoveSpeed = Hero1MoveSpeed;
                PlayerVar.PreMoveSpeed = PlayerVar.MoveSpeed;
                CalculateGravity(PlayerVar.MoveSpeed);
                break;
          
            case Hero.HeroRed:
                hero = heroRed;
                hero.name = nameRed;
                PlayerVar.MoveSpeed = Hero2MoveSpeed;
                PlayerVar.PreMoveSpeed = PlayerVar.MoveSpeed;
                CalculateGravity(PlayerVar.MoveSpeed);
                break;
            case Hero.HeroLast:
                hero = heroLast;
                hero.name = nameLast;
                PlayerVar.MoveSpeed = Hero3MoveSpeed;
                PlayerVar.PreMoveSpeed = PlayerVar.MoveSpeed;
                CalculateGravity(PlayerVar.MoveSpeed);
                break;
            default:
                break;
        }

        hero.active = true;
        lastBeselectHeroName = hero.name;

        ResetPlayerPositionAndRotation();
        // LColliderBarrier looks the hero up with GameObject.Find("Player"), so the rename must
        // happen after the real name is saved.
        hero.name = "Player";

        CharacterControl charControl = hero.GetComponent<CharacterControl>();
        charControl.enabled = true;
        charControl.m_IsAlive = false;//解决结束按返回后 再开始 还有声音
        GameGUIManager.SetPlayer(hero);

        RefreshLife();
    }

    public void RefreshHeroSelect() {
        heroMark1.active = false;
        heroMark2.active = false;
        heroMark3.active = false;

       
        // Exactly one mark ends up visible, matching heroType.
        switch (heroType) {
            case Hero.Hero1:
                heroMark1.active = true;
                break;
            case Hero.HeroRed:
                heroMark2.active = true;
                break;
            case Hero.HeroLast:
                heroMark3.active = true;
                break;
            default:
                break;
        }
    }

    private void CalculateGravity(float moveSpeed) {
        // Gravity grows with the square of speed and is 20 at speed 15; Hero2 at 21 gives
        // 441*20/225 = 39.2 and Hero3 at 23 gives about 47.0.
        JumpGlideVar.Gravity = moveSpeed * moveSpeed * 20f / (15f * 15f);
    }

    public void ResetPlayerPositionAndRotation() {
        switch (heroType) {
            case Hero.Hero1:
            // The first two heroes sit 0.12 below the begin point; HeroLast sits 0.12 above it.
            hero.transform.position = beginPObj.transform.position + new Vector3(0, -.12f, 0);
                // Rotate is relative, so it is applied on top of the current rotation; ResetRotate
                // zeroes it first in setHero and GameInit.
                hero.transform.Rotate(10,0,0);
                break;
            case Hero.HeroRed:
                hero.transform.position = beginPObj.transform.position + new Vector3(0, -0.12f, 0);
                hero.transform.Rotate(10,0,0);
            break;
            case Hero.HeroLast:
                hero.transform.position = beginPObj.transform.position + new Vector3(0, 0.12f, 0);
                hero.transform.Rotate(10,0,0);
            break;
        }
    }

    public void RefreshLife() {

        // Lives scale with the hero: 3, 4 and 5.
        switch (heroType) {
            case Hero.Hero1:
                PlayerVar.Life = 3;
                break;
            case Hero.HeroRed:
                PlayerVar.Life = 4;
                break;
            case Hero.HeroLast:
                PlayerVar.Life = 5;
                break;
            default:
                break;
        }

        // Lives are set even while GameGUIManager.instance is null; only the display update is
        // skipped.
        if (GameGUIManager.instance != null) {
            GameGUIManager.instance.ShowGameLife(PlayerVar.Life);
        }

    }
}
