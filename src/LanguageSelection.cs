using UnityEngine;

/// <summary>
/// This script should be attached to a UIPopupList it will then allow its list to be populated
/// with Localization languages automatically and updated at runtime.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	/// <summary>
	/// Filled in Start with NGUI Localization languages.
	/// </summary>
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		// With no known languages the list keeps its inspector items but still changes the
		// language on selection.
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
			{
                mList.items.Add(Localization.knownLanguages[i]);
            }
			mList.value = Localization.language;
		}
		EventDelegate.Add(mList.onChange, OnChange);
	}

	/// <summary>
	/// UIPopupList.current is the list that raised the change.
	/// </summary>
	void OnChange () { Localization.language = UIPopupList.current.value; }
}
