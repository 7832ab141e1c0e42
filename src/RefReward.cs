using System.Collections.Generic;

public class RefReward
{
    public static Dictionary<int, RefReward> rewards = new Dictionary<int, RefReward>();

    public int ID;
    public List<PrizeType> Types = new List<PrizeType>();
    public List<int> Counts = new List<int>();

    /// <summary>
    /// The amount of one prize type that the reward gives; 0 when it gives none.
    /// </summary>
    public static int GetValue(int _rewardId, PrizeType _type)
    {
        RefReward reward = RefLoader.Find(rewards, _rewardId);
        if (reward == null)
            return 0;
        int value = 0;
        for (int i = 0; i < reward.Types.Count; i++)
        {
            if (reward.Types[i] == _type)
                value += reward.Counts[i];
        }
        return value;
    }
}
