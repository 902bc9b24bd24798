/*
 * Opens the party panel by hand during fishing and checks that its make sub-popup and its
 * background show and hide together, and that the X button hides the panel.
 */
using Xunit;

public class PanelTests : GameTest
{
	[Fact]
	public void AnUnopenedPanelsSubPopupOpensAndCloses()
	{
		StartFishing();
		Assert.False(Shown("PopupParty"));
		Find("PopupParty").SetActive(true);
		Tap("PartyMake");
		Assert.True(Shown("PopupPartyMake") && Shown("PartyBG"));
		Tap("PartyMakeBack");
		Assert.False(Shown("PopupPartyMake") || Shown("PartyBG"));
		Tap("PartyX");
		Assert.False(Shown("PopupParty"));
	}
}
