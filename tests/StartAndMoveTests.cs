using UnityEngine;
using Xunit;

public class StartAndMoveTests : GameTest
{
    [Fact]
    public void TheGameStartsFromTheLastRunsSave()
    {
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(GameManager.GameState.IDLE, GameManager.Instance.m_GameState);
        Host.Touch();
        Assert.Equal(GameManager.GameState.PLAYING, GameManager.Instance.m_GameState);
        Host.Run(2f);
        Assert.Equal(1f, Time.timeScale);

        Currency.IncrementCurrencyCountBy(Currencies.COINS, 25);
        Scene.Zone2.Unlock();
        OnboardingManager.Instance.InteractionComplete(true);
        Restart();

        Assert.Equal(25, Coins);
        Assert.Equal(IMapBlock.MapState.UNLOCKED, Scene.Zone2.CurrentStateOfMapBlock());
        Assert.False(Scene.OnboardingSteps[0].activeSelf);
        Assert.True(Scene.OnboardingSteps[1].activeSelf);
        Assert.Equal("b000", PlayerDataManager.PlayerData.SelectedBottleSkin);
        Assert.Contains("desk", PlayerDataManager.PlayerData.PurchasedMapUtilities);
        Assert.Equal(GameManager.GameState.IDLE, GameManager.Instance.m_GameState);
    }
}
