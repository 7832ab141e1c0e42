/*
 * Checks that GameMain loads tables and connects reply handlers, and that destroying the
 * GameObject disconnects them.
 */
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void GameMainLoadsTablesAndConnectsHandlersUntilDestroyed()
    {
        Assert.NotNull(RefItem.GetRefItem(98));
        AddCard(1, 1001);
        Assert.Single(CardListMgr.Instance.cardList);

        UnityEngine.Object.Destroy(game);
        AddCard(2, 1001);
        Assert.Single(CardListMgr.Instance.cardList);
    }
}
