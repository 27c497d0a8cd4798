using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the text and image of one mission row.
/// </summary>
public class MissionUI : MonoBehaviour {
    public Text DescriptionText;
    public Image StatusImage;
}
