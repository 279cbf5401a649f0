/*
 * Fills a panel of resource labels from the BankInfo singleton when the frame loads.
 */
using UnityEngine;

public class ResourceViewerFrame : IFrame
{
    public UILabel energystone;
    public UILabel energycry;
    public UILabel starstone;
    public UILabel cry;
    public UILabel iron;
    public UILabel silver;
    public UILabel crystone;
    public UILabel steel;
    public UILabel mithril;
    public UILabel elfstone;
    public UILabel darksteel;
    public UILabel rune;
    public UILabel originspiritstone;
    public UILabel alloy;
    public UILabel soulstone;

    public override void OnLoad()
    {
        base.OnLoad();

        // Each label gets the raw amount as plain digits through ToString, without the number
        // formatting the resource drop-down uses. The values are read only in OnLoad, so nothing
        // in this class changes them while the frame stays open.
        energystone.text = BankInfo.Instance().EnergyStone.value.ToString();
        energycry.text = BankInfo.Instance().EnergyCrystal.value.ToString();
        starstone.text = BankInfo.Instance().StarStone.value.ToString();
        cry.text = BankInfo.Instance().Crystal.value.ToString();
        iron.text = BankInfo.Instance().Iron.value.ToString();
        silver.text = BankInfo.Instance().Silver.value.ToString();
        crystone.text = BankInfo.Instance().CrystalStone.value.ToString();
        steel.text = BankInfo.Instance().FineSteel.value.ToString();
        mithril.text = BankInfo.Instance().Mithril.value.ToString();
        elfstone.text = BankInfo.Instance().SpiritStone.value.ToString();
        darksteel.text = BankInfo.Instance().DarkSteel.value.ToString();
        rune.text = BankInfo.Instance().Rune.value.ToString();
        originspiritstone.text = BankInfo.Instance().OriginSpiritStone.value.ToString();
        alloy.text = BankInfo.Instance().Alloy.value.ToString();
        soulstone.text = BankInfo.Instance().SoulStone.value.ToString();
    }
}
