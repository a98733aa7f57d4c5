/*
 * Turns NGUI clicks or plain mouse-downs into delegate calls and can throttle repeated clicks.
 * When NGUI_Button is true only OnClick reacts, and when it is false only OnMouseDown does.
 */
using UnityEngine;
using System;

/// <summary>
/// 1、控制 NGUI  Button 单击事件
/// 2、控制长按，连续触发
/// </summary>

public class NGUIButtonAction : MonoBehaviour
{

    public delegate void ButtonEvent();

    public ButtonEvent OnActived;
    public ButtonEvent OnTriggerActivedAfter;
    public ButtonEvent OnQuickClick;

    [HideInInspector]
    public bool CanQuickClick = true;

    [HideInInspector]
    public int IntervalSecond;

    private DateTime m_BeginTime;

    public bool NGUI_Button = true;

    void OnClick()
    {
        //二次击击间隔是否符合设置条件
        if (NGUI_Button == false)
            return;
        if (!CanQuickClick)
        {
            // While m_BeginTime still holds the default year 1, no click has been accepted yet, so
            // the first click always passes. For example, with IntervalSecond 2, a second click
            // 1.7 s later truncates to 1, which is less than 2, so it goes to OnQuickClick
            // instead.
            if (m_BeginTime.Year != 1 && (int)(DateTime.Now - m_BeginTime).TotalSeconds < IntervalSecond)
            {
                if (OnQuickClick != null)
                    OnQuickClick.Invoke();
                return;
            }

            m_BeginTime = DateTime.Now;
        }

        //只在单机时执行
        if (OnActived != null)
        {
            OnActived.Invoke();

            if (OnTriggerActivedAfter != null)
            {
                OnTriggerActivedAfter.Invoke();

            }
        }

    }


    //NGUI_Button=false ; The UI Object is not Ngui_Button, only to trigger response
    void OnMouseDown ()
	{
        //Check wether it is Ngui_Button.trigger
        if (NGUI_Button == true)
            return;

        if (OnActived != null)
			OnActived.Invoke ();
	}


}
