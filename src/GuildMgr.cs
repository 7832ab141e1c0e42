/// <summary>
/// Shared manager that holds one guild member record with a leftDonate count.
/// </summary>
public class GuildMemberInfo
{
    public int leftDonate;
}

public class GuildMgr : PluginSingleton<GuildMgr>
{
    public GuildMemberInfo memberInfo = new GuildMemberInfo();
}
