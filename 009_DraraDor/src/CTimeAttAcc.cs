/// <summary>
/// Plain holder for one task's ID, name, start time, adjustment, accrued value and changed flag.
/// </summary>
internal class CTimeAttAcc {
    public long qwTaskID;
    public System.DateTime dtStart;
    public double dAdj;
    public double dAccrued;
    public bool bChanged;
    public string sTaskName;

    public CTimeAttAcc() {
    }
}
