/*
 * Drives the rating window through its button handlers and checks the toggle label, the window's
 * visibility, star alpha values and the URLs logged by Application.OpenURL.
 */
using TalroDor;
using TalroDor.VSRATE;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RateUsTests : Scene
{
	[Fact]
	public void TheRatingButtonTogglesTheWindowAndItsLabel()
	{
		Frames(1);
		Assert.Equal("Show Rating Windows", Get<Text>("ratebutton").text);
		// Each click toggles the window; the label is checked a frame later.
		Get<ButtonShowRatingWindows>("ratebutton").OnClicked();
		Frames(1);
		Assert.True(RateUsManager.RateUsIsVisible());
		Assert.Equal("Hide Rating Windows", Get<Text>("ratebutton").text);
		Get<ButtonShowRatingWindows>("ratebutton").OnClicked();
		Frames(1);
		Assert.Equal("Show Rating Windows", Get<Text>("ratebutton").text);
	}

	[Fact]
	public void StarsLightUpToTheOneClickedAndTheRatingReachesTheEmail()
	{
		StarsManager stars = Get<StarsManager>("rateus");
		Assert.All(stars.stars, star => Assert.Equal(0, star.GetComponent<Image>().color.a));
		// Clicking 4 and then 2 lights indexes 0 to 2, so indexes count from 0 and the last click
		// wins. The email then carries "3 stars", URL-encoded.
		stars.OnClicked(4);
		stars.OnClicked(2);
		Assert.Equal(new float[] { 1, 1, 1, 0, 0 }, System.Array.ConvertAll(stars.stars, star => star.GetComponent<Image>().color.a));
		Get<ButtonSendEmail>("rateus").OnClikedSendEmail();
		string said = Said();
		Assert.Contains("Application.OpenURL mailto:support@example.com?subject=", said);
		Assert.Contains("My%20rating%3A%203%20stars", said);
	}

	[Fact]
	public void TheWindowsButtonsCloseAndOpenTheirPages()
	{
		RateUsManager.ShowRateUs(true);
		Said();
		Get<ButtonClose>("rateus").OnClickedClose();
		Assert.False(RateUsManager.RateUsIsVisible());
		Get<ButtonRateUs>("rateus").OnClikedRateUs();
		Get<OpenMoreGames>("moregames").OnClicked();
		// Rate us opens the store page for Application.identifier and more games opens its own
		// page; each logged URL ends with a newline.
		Assert.Equal("Application.OpenURL market://details?id=com.example.game\nApplication.OpenURL https://moregames.example/\n", Said());
		// A hit at the zero point with no camera is rejected.
		Assert.False(Get<GraphicIgnoreRaycast>("rateus").IsRaycastLocationValid(new Vector2(), null));
	}
}
