// 磁铁逻辑的ID (the rest of the class is in BuffLogic_Magnet.cs)
public partial class BuffLogic_Magnet
{
    public int LogicID
    {
        get
        {
            return (int)BuffLogicType.Magnet;
        }
    }
}
