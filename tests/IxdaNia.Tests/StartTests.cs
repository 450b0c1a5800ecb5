/*
 * Checks that a fresh start opens the language page with its title, thirteen language radios and a
 * Continue button.
 */
namespace IxdaNia.Tests;

public class StartTests
{
    [Fact]
    public void TheProgramStartsOnTheLanguagePage()
    {
        var phone = new TestPhone().Start();

        Assert.Equal("LanguagePage", phone.Page);
        Assert.Contains("label: Choose your language", phone.Screen);
        Assert.Equal(13, phone.Screen.Split('\n').Count(l => l.Contains("] radio: ")));
        phone.Find("button", "Continue");
    }
}
