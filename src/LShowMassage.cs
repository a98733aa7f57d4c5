/*
 * Debug overlay: three static message slots, indexed by the Msg_ constants, which any code can
 * fill through SetContent and which OnGUI draws as stacked boxes.
 */
using UnityEngine;

public class LShowMassage : MonoBehaviour {

    public static int Msg_Cur_Input_X_Value = 0;//显示当前的X处理结果
    public static int Msg_Left_Wave_Value = 1;//显示当前的左边框
    public static int Msg_Right_Wave_Value = 2;//显示当前的右边框

    public static string[] msgs = new string[3];
	// Use this for initialization
	void Start () 
    {
        for (int i = 0; i < msgs.Length; i++)
        {
            msgs[i] = "Massage:" + i;
        }
	}
    public static void SetContent(int i,string content)
    {
        msgs[i] = content;
    }

    public static void SetContent(int i,int content)
    {
        // Concatenating with an empty string turns the number into its text.
        msgs[i] = content + string.Empty;
    }

    public static void SetContent(int i,float content)
    {
        msgs[i] = content + string.Empty;
    }
    void OnGUI()
    {
        
        int xStart = 10,
            yStart = 10;
        int  yNext = 25;

        // Each box is 100 by 20 pixels and the next starts 25 lower, so slot 2 sits at y 60.
        foreach(string s in msgs)
        {
            GUI.Box(new Rect(xStart, yStart, 100, 20), s);
            yStart += yNext;
        }
    }
}
