using UnityEngine;

/// <summary>
/// What the shared dialog is asking. Dialog_Exit_Game comes first: it is the default value, the
/// only one for which LDialogMore keeps the More button.
/// </summary>
public enum DialogType
{
    Dialog_Exit_Game,
    Dialog_Rating,
    Dialog_Rating_Pause,
    Dialog_Rating_GameOver
}
