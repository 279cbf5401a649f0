/*
 * Shows a warehouse's storage limit before and after a level-up. SetData clears both labels to
 * "0", then fills the previous value from level nLev-1 and the new one from level nLev, leaving
 * "0" wherever Warehouse.dic has no entry.
 */
using UnityEngine;

public class elem_BuildLevUpInfoStorage : MonoBehaviour {
    public UILabel _lbPreLimitUp;  //前一等级限额上限
    public UILabel _lbCurLimitUp;  //当前等级限额上限

    public void SetData(int nLev) {
        Reset();

        Warehouse _warehouse, _warehouse2;

        _warehouse = null;
        _warehouse2 = null;
        if (Warehouse.dic.ContainsKey(nLev - 1)) {
            _warehouse = Warehouse.dic[nLev - 1];
            _lbPreLimitUp.text = ToolsUseful.TranslateIntToString(_warehouse.warehouseLimit);
        }

        if (Warehouse.dic.ContainsKey(nLev)) {
            _warehouse2 = Warehouse.dic[nLev];
            _lbCurLimitUp.text = ToolsUseful.TranslateIntToString(_warehouse2.warehouseLimit);
        }
    }

    private void Reset() {
        _lbCurLimitUp.text = "0";
        _lbPreLimitUp.text = "0";
    }
}
