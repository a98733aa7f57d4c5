/*
 * A box item that falls into place as the hero approaches. Create lifts it to height 8 and
 * remembers its spot. Update waits until the box is less than 30 units ahead of the hero in z,
 * then moves it toward that spot with growing speed and stops there.
 */
using UnityEngine;

public class LFactoryBox : LItem {
    public const int ST_BEFORE_DROPING = -1;
    public const int ST_DROPING = 1;
    public const int ST_AFTER_DROPING = 2;

    private float m_speed;
    private int m_state;
    private Vector3 m_targetPosition;
    private Vector3 m_restoredLocalPosition;
    private float m_gravity = 20;
    private float m_height = 8;
    private float m_drop_distance = 30;

    /// <summary>
    /// Entering the before state records the current position as the landing target and moves the
    /// box up to world y m_height.
    /// </summary>
    private void Setstate(int state) {
        m_state = state;
        switch (m_state) {
            case ST_BEFORE_DROPING:
                m_targetPosition = transform.position;
                transform.position = new Vector3(transform.position.x, m_height, transform.position.z);
                m_speed = 0;
                break;
            case ST_DROPING:
                break;
            case ST_AFTER_DROPING:
                break;
            default:
                break;
        }
    }

    private void OnEnable() {
        transform.localPosition = m_restoredLocalPosition;
    }

    public override void Init() {
        base.Init();
    }

    public override void Create(){
        base.Create();
        Setstate(ST_BEFORE_DROPING);
    }

    void Update() {
        switch (m_state) {
            case ST_BEFORE_DROPING:
                DoBeforeDroping();
                break;
            case ST_DROPING:
                DoDroping();
                break;
            case ST_AFTER_DROPING:
                DoAfterDroping();
                break;
            default:
                break;
        }
       
    }

    private void DoDroping() {
 
        // Speed starts at 0 and gains m_gravity each second, e.g. 20 after one second and 40 after
        // two.
        this.transform.position = Vector3.MoveTowards(transform.position, m_targetPosition, Time.deltaTime * m_speed);
        m_speed += m_gravity * Time.deltaTime;
        // On reaching the target height the box snaps exactly onto the target and no longer moves.
        if (transform.position.y <= m_targetPosition.y) {
            transform.position = m_targetPosition;
            m_speed = 0;
            Setstate(ST_AFTER_DROPING);
        }
    }

    private void DoBeforeDroping() {
        if (CharacterControl.instance == null) {
            return;
        }

        // A box behind the hero gives a negative difference, so it also starts dropping.
        if (transform.position.z - CharacterControl.instance.transform.position.z < m_drop_distance) {
            print("set droping");
            Setstate(ST_DROPING);
        }
    }

    private void DoAfterDroping() {
        
    }
}
