using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void CashTextShowsStartingCashThenTheSavedValue()
    {
        Open("BoatSelection");
        Assert.Equal("520 $", Find("Cash").GetComponent<Text>().text);
        PlayerPrefs.SetFloat(Constant._Cash, 1234);
        Host.Step();
        Assert.Equal("1234 $", Find("Cash").GetComponent<Text>().text);
    }
}
