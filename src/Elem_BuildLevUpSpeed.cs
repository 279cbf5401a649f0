/*
 * Shows one production stat of a building at nLev beside its value at nLev − 1, with the title
 * picked by upgrade type.
 */
using UnityEngine;

public class Elem_BuildLevUpSpeed : MonoBehaviour {
	public UILabel _lbTitle = null;
	public UILabel _lbPreValue = null;
	public UILabel _lbCurValue = null;

	public void SetData(int nLev, BuildingUpgradeType eType) {
		string strNameKey = string.Empty;
		switch (eType) {
			case BuildingUpgradeType.PerDuration:
				strNameKey = Localization.Get("shengchanjiasu");
				break;
			case BuildingUpgradeType.MaxDuration:
				strNameKey = Localization.Get("zuidashengchan");
			break;
		}
		
		_lbTitle.text = strNameKey;

		// Config rows for both nLev and nLev − 1 are required. If either is missing, the title is
		// set but the value labels keep their earlier text.
		if (TimeConfig.dic.ContainsKey(nLev) == false || TimeConfig.dic.ContainsKey(nLev - 1) == false) {
			return;
		}

		TimeConfig conf = TimeConfig.dic[nLev];
		TimeConfig confNext = TimeConfig.dic[nLev - 1];

		switch (eType) {
			// PerDuration reads time1 and MaxDuration reads time2; the lower level's value goes
			// into the pre label.
			case BuildingUpgradeType.PerDuration:
				_lbPreValue.text = confNext.time1.ToString();
				_lbCurValue.text = conf.time1.ToString();
				break;
			case BuildingUpgradeType.MaxDuration:
				_lbPreValue.text = confNext.time2.ToString();
				_lbCurValue.text = conf.time2.ToString();
			break;
		}
	}

	void Reset() {
		_lbTitle.text = string.Empty;
		_lbPreValue.text = string.Empty;
		_lbCurValue.text = string.Empty;
	}
}
