/*
 * Applies the currently selected skin to the title screen at startup by copying its machine sprite
 * and five colors into the assigned images. SkinNumber must be a valid index into GameManager's
 * SkinList, or Start throws before any image changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleSkin : MonoBehaviour
{
    public Image Machine;
    public Image Back;
    public Image hole1;
    public Image hole2;
    public Image round;
    public Image glass;
    public Image G1;
    public Image G2;
    public Image G3;
    public Image Logo;
    void Start()
    {
        Machine.sprite = GameManager.Instance.SkinList[GameManager.Instance.SkinNumber].MachineImage;
        Back.color = GameManager.Instance.SkinList[GameManager.Instance.SkinNumber].InCaseColor;
        hole1.color = GameManager.Instance.SkinList[GameManager.Instance.SkinNumber].HoleColor1;
        hole2.color = GameManager.Instance.SkinList[GameManager.Instance.SkinNumber].HoleColor2;
        round.color = GameManager.Instance.SkinList[GameManager.Instance.SkinNumber].HoleRoundColor;
        glass.color = GameManager.Instance.SkinList[GameManager.Instance.SkinNumber].GlassColor;
    }
}
