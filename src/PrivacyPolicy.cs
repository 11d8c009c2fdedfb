using UnityEngine;
using UnityEngine.UI;

/** 
 *  This script manages Privacy Policy of the game.
 * 
 */
public class PrivacyPolicy : MonoBehaviour {

    public Text m_Text_privacyPolicy;
    [TextArea(5, 5)]
    public string AgrementText;

	/// <summary>
	/// The text is copied again on every enable, not just once.
	/// </summary>
	void OnEnable () {
        m_Text_privacyPolicy.text = AgrementText;
    }
}
