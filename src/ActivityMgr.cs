/// <summary>
/// Holds one flag, copied from ItemMgr.BagHasNew each time RefreshRedFlag runs.
/// </summary>
public class ActivityMgr : PluginSingleton<ActivityMgr>
{
    public bool redFlag;

    public void RefreshRedFlag()
    {
        redFlag = ItemMgr.Instance.BagHasNew();
    }
}
