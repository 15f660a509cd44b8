/*
 * Plays each stage from its panel through tool taps, drags and waits. It checks progress bars,
 * layer alphas, tween flags, the textures of picked items and the final screen. Alpha and X are
 * shortcuts for a texture's alpha and an object's local x. A drag names a tool and a target, plus
 * an optional amount that the tests measure against progress. In the spa, for example, 100 fills
 * half of a step's bar and 210 completes a step.
 */
using UnityEngine;
using Xunit;

public class StageTests
{
	static float Alpha (Play play, string path) { return play.Get<UITexture> (path).alpha; }
	static float X (Play play, string path) { return play.Find (path).transform.localPosition.x; }

	[Fact]
	public void SpaToolsWorkInOrderToTheFinalScreen ()
	{
		using Play play = new Play ();
		// Picking a table item shows its drag tool and turns the item's button grey.
		play.Do ("tap PushPanel SpaPanel", "tap OnTableItemsClicked MakeupRemover");
		Assert.True (play.Shown ("dragItems/0"));
		Assert.Equal ("grey", play.Get<UITexture> ("tableItems/MakeupRemover").color.ToString ());
		// After the 1 second wait, a drag of 100 fills half the remover's bar and leaves the eye
		// makeup at alpha 0.6.
		play.Do ("wait 1", "drag RemoverTool Face 100");
		Assert.InRange (play.Get<UITexture> ("progressBar").fillAmount, 0.49f, 0.51f);
		Assert.InRange (Alpha (play, "eyeMakeup"), 0.59f, 0.61f);
		// 110 more completes the step. 0.6 seconds later the tool is hidden, the remover has slid
		// out to x -585 and the shower sits at x 0 for the next step.
		play.Do ("drag RemoverTool Face 110", "wait 0.6");
		Assert.False (play.Shown ("dragItems/0"));
		Assert.Equal ((-585f, 0f), (X (play, "tableItems/MakeupRemover"), X (play, "tableItems/Shower")));

		// Each 210 drag completes one step: the shower leaves water at alpha 0.6 and the soap
		// leaves foam at 0.8.
		play.Do ("tap OnTableItemsClicked Shower", "drag ShowerTool Face 210", "tap OnTableItemsClicked Soap", "drag SoapTool Face 210");
		Assert.InRange (Alpha (play, "water"), 0.59f, 0.61f);
		Assert.InRange (Alpha (play, "soapFoam"), 0.79f, 0.81f);
		// The cleanser clears the water fully but only takes the soap foam down to 0.2.
		play.Do ("tap OnTableItemsClicked Cleanser", "drag CleanserTool Face 210");
		Assert.InRange (Alpha (play, "water"), -0.01f, 0.01f);
		Assert.InRange (Alpha (play, "soapFoam"), 0.19f, 0.21f);
		play.Do ("tap OnTableItemsClicked Scrub", "drag ScrubTool Face 210");
		Assert.InRange (Alpha (play, "scrubFoam"), 0.79f, 0.81f);
		play.Do ("tap OnTableItemsClicked Wipe", "drag WipeTool Face 210");
		// The wipe clears the scrub foam and hides the progress display before the cucumber step.
		Assert.InRange (Alpha (play, "scrubFoam"), -0.01f, 0.01f);
		Assert.False (play.Shown ("progress"));
		play.Do ("tap OnTableItemsClicked Cucumber");
		Assert.True (play.Shown ("cucumberOnScreen"));

		// Two rounds, one per spot. After each pimple-pop tap, a 3.5 second wait brings up the
		// zoom panel with that spot's glass. Two pops clear the spot, and 0.6 seconds later the
		// panel closes.
		for (int zit = 0; zit < 2; zit++) {
			play.Do ("wait 0.5", "tap OnTableItemsClicked PimplePop", "wait 3.5");
			Assert.True (play.Shown ("zitPanel"));
			Assert.True (play.Shown ("magnigfyGlass/" + zit));
			play.Do ("tap OnPimplePop", "tap OnPimplePop");
			Assert.False (play.Shown ("spots/" + zit));
			play.Do ("wait 0.6");
			Assert.False (play.Shown ("zitPanel"));
		}
		// Once both spots are done, the dropper has moved into place at x 0.
		Assert.Equal (0, X (play, "tableItems/Dropper"));
		play.Do ("tap OnTableItemsClicked Dropper", "wait 1.6");
		// A drag onto the germs before OnPointerDown prints no killSound. After the pointer-down,
		// the same drag plays the shine and shows the next button.
		Assert.DoesNotContain ("killSound", play.Do ("drag DropperTool Germs"));
		Assert.Contains ("[audio] shine", play.Do ("tap OnPointerDown", "drag DropperTool Germs"));
		Assert.True (play.Shown ("nextBtn"));
		// The dropper panel is gone two seconds later.
		play.Do ("wait 2");
		Assert.False (play.Shown ("dropperPanel"));

		// Next shows the final screen with the success sound and saves the spa as played. The end
		// interstitial follows within a second.
		string printed = play.Do ("tap OnNextBtnClicked");
		Assert.True (play.Shown ("finalScreen"));
		Assert.Contains ("[sound] levelSuccessSound", printed);
		Assert.True (GameManager.Instance.Spa_Played);
		Assert.Contains ("[ad] interstitial shown (GAMEOVER)", play.Do ("wait 1"));
	}

	[Fact]
	public void AReleasedToolGlidesBackToWhereItStarted ()
	{
		using Play play = new Play ();
		// A drag of 3 leaves the remover raised, at y between 50 and 100. Three seconds after
		// release it has glided back near y -250.
		play.Do ("tap PushPanel SpaPanel", "tap OnTableItemsClicked MakeupRemover", "wait 1.1", "drag RemoverTool Face 3");
		Assert.InRange (play.Find ("dragItems/0").transform.localPosition.y, 50, 100);
		play.Do ("wait 3");
		Assert.InRange (play.Find ("dragItems/0").transform.localPosition.y, -251, -249);
	}

	[Fact]
	public void MakeupShowsOneGridAppliesUnlockedPicksAndEndsInTheFinalPose ()
	{
		using Play play = new Play ();
		play.Do ("tap PushPanel MakeupPanel");
		// Each grid button shows its own grid out of the five and hides the others.
		foreach ((string button, int grid) in new[] { ("Lense", 0), ("EyeShadow", 1), ("Bindi", 2), ("BlushOn", 3), ("Lips", 4) }) {
			play.Do ("tap LoadGridItems " + button);
			for (int i = 0; i < 5; i++) Assert.Equal (i == grid, play.Shown ("makeupItemsGrid/" + i));
		}
		Assert.Contains ("[audio] shine", play.Do ("tap OnEyeLenseSelectionClicked lenseInGrid/3"));
		Assert.Equal ("Makeup/Lense/3", play.Texture ("lens"));
		play.Do ("tap OnEyeShadowSelectionClicked eyeshadowInGrid/2", "tap OnBindiSelectionClicked bindiInGrid/1",
			"tap OnBlushSelectionClicked blushInGrid/4", "tap OnLipstickSelectionClicked lipsInGrid/5");
		Assert.Equal (new[] { "Makeup/EyeShadow/2", "Makeup/Bindi/1", "Makeup/Blush/4", "Makeup/Lipstick/5" },
			new[] { play.Texture ("eyeShadow"), play.Texture ("bindi"), play.Texture ("blush"), play.Texture ("lips") });
		// Lens 7 is locked, so the tap opens the watch popup. Cancelling keeps lens 3 both in
		// lensName and on the face.
		play.Do ("tap OnEyeLenseSelectionClicked lenseInGrid/7", "tap OnCancelButtonClicked");
		Assert.Equal ("3", GameManager.Instance.lensName);
		Assert.Equal ("Makeup/Lense/3", play.Texture ("lens"));
		// Slot 0 acts as removal: it plays the trash sound and sets lensName to "0".
		Assert.Contains ("[sound] trashSound", play.Do ("tap OnEyeLenseSelectionClicked lenseInGrid/0"));
		Assert.Equal ("0", GameManager.Instance.lensName);

		play.Do ("tap OnNextBtnClicked", "wait 1");
		// One second after Next, the girl sits at x -250 with scale 1.2, and the grids are hidden.
		Assert.Equal ((-250f, 1.2f), (X (play, "girl"), play.Find ("girl").transform.localScale.x));
		Assert.True (play.Shown ("finalScreen"));
		Assert.False (play.Shown ("_grids"));
		Assert.True (GameManager.Instance.Makeup_Played);
	}

	[Fact]
	public void DressupWearsThePickedMakeupAndTheUnlockedPicks ()
	{
		using Play play = new Play ();
		// The cancel after lips 15 shows that pick was locked. Dress-up then carries lens 2 in
		// faceFeatures/0 and no texture in faceFeatures/4.
		play.Do ("tap PushPanel MakeupPanel", "tap OnEyeLenseSelectionClicked lenseInGrid/2", "tap OnLipstickSelectionClicked lipsInGrid/15",
			"tap OnCancelButtonClicked", "tap PushPanel DressupPanel");
		Assert.Equal ("Makeup/Lense/2", play.Texture ("faceFeatures/0"));
		Assert.Null (play.Texture ("faceFeatures/4"));
		foreach ((string button, int grid) in new[] { ("Dress", 0), ("Hair", 1), ("Jewellery", 2) }) {
			play.Do ("tap LoadGridItems " + button);
			for (int i = 0; i < 3; i++) Assert.Equal (i == grid, play.Shown ("dressupScrolls/" + i));
		}
		// Dress 7 is locked and cancelled, so dress 4 stays on screen and in dressName.
		play.Do ("tap OnDressSelectionClicked dressInGrid/4", "tap OnHairSelectionClicked hairsInGrid/3", "tap OnJewelSelectionClicked jewelInGrid/2",
			"tap OnDressSelectionClicked dressInGrid/7", "tap OnCancelButtonClicked");
		Assert.Equal (new[] { "Dressup/Dress/4", "Dressup/Hair/3", "Dressup/Jewel/2" },
			new[] { play.Texture ("screenItemsDressup/0"), play.Texture ("screenItemsDressup/1"), play.Texture ("screenItemsDressup/2") });
		Assert.Equal ("4", GameManager.Instance.dressName);
		// Slot 0 removes the pick, but dress and hair fall back to texture 1 rather than to
		// nothing.
		Assert.Contains ("[sound] trashSound", play.Do ("tap OnDressSelectionClicked dressInGrid/0", "tap OnHairSelectionClicked hairsInGrid/0"));
		Assert.Equal (("Dressup/Dress/1", "Dressup/Hair/1"), (play.Texture ("screenItemsDressup/0"), play.Texture ("screenItemsDressup/1")));
		play.Do ("tap OnNextBtnClicked");
		Assert.True (play.Shown ("finalScreen"));
		Assert.True (GameManager.Instance.Dressup_Played);
	}

	[Fact]
	public void MehndiPaintsDriesAndWashesTheHands ()
	{
		using Play play = new Play ();
		play.Do ("tap PushPanel MehndiPanel", "tap OnBookClicked");
		Assert.True (play.Shown ("mehndiDesignPopup"));
		// Picking design 2 closes the book and shows the cone for the next step.
		play.Do ("tap OnMehndiDesignSelected mehndiDesignsInPopup/2");
		Assert.Equal ("Mehndi/2", play.Texture ("mehndiInBG"));
		Assert.False (play.Shown ("mehndiDesignPopup"));
		Assert.True (play.Shown ("tableItems/Cone"));

		play.Do ("tap OnTableItemsClicked Cone Cone/gesture", "tap OnPressed");
		// Pressing the cone loads the chosen design as the paint layer's first custom pattern.
		Assert.Equal ("Mehndi/2", play.Get<unitycoder_MobilePaint.MobilePaint> ("mobilePaintLayer").customPatterns [0].name);
		Assert.True (play.Shown ("mobilePaintLayer"));
		// After OnReleased, a further drag on piece 5 hides the paint layer and turns off that
		// piece's collider. A drag on the parent then leaves piece 112's collider on and brings
		// out the fan.
		play.Do ("drag ConeTool Pattern/5", "tap OnReleased", "drag ConeTool Pattern/5");
		Assert.False (play.Shown ("mobilePaintLayer"));
		Assert.False (play.Get<BoxCollider> ("Pattern/5").enabled);
		play.Do ("drag ConeTool Pattern");
		Assert.True (play.Get<BoxCollider> ("Pattern/112").enabled);
		Assert.True (play.Shown ("tableItems/Fan"));

		// The blades spin only while pressed: 200 of drag fills half the drying bar, and after
		// OnPressedUp a further 210 stops them and brings out the shower.
		play.Do ("tap OnTableItemsClicked Fan Fan/gesture", "tap OnPressedDown");
		Assert.True (play.Get<TweenRotation> ("fanBlades").enabled);
		play.Do ("drag FanTool Hands 200");
		Assert.InRange (play.Get<UITexture> ("bar").fillAmount, 0.49f, 0.51f);
		play.Do ("tap OnPressedUp", "drag FanTool Hands 210");
		Assert.False (play.Get<TweenRotation> ("fanBlades").enabled);
		Assert.True (play.Shown ("tableItems/Shower"));

		play.Do ("tap OnTableItemsClicked Shower Shower/gesture", "tap OnPressed");
		Assert.True (play.Get<EllipsoidParticleEmitter> ("showerParticle").emit);
		// A single shower drag of 420 finishes the washing and swaps the progress bar for the next
		// button.
		play.Do ("drag ShowerTool Hands 420");
		Assert.True (play.Shown ("nextBtn"));
		Assert.False (play.Shown ("progressBar"));
		play.Do ("tap OnNextBtnClicked");
		Assert.True (play.Shown ("finalScreen"));
		// No mehndi drag tool is left showing on the final screen.
		Assert.False (play.Shown ("dragItems/ConeTool") || play.Shown ("dragItems/FanTool") || play.Shown ("dragItems/ShowerTool"));
		Assert.True (GameManager.Instance.Mehndi_Played);
	}

	[Fact]
	public void PalanquinAndCarDecorateFromTheThaal ()
	{
		using Play play = new Play ();
		// Doli and car share one flow; each row gives the stage's popup, selection tap and texture
		// folder.
		foreach ((string stage, string popup, string select, string art) in new[] { ("DoliPanel", "doliPopup", "SelectDoli doliDecorationInPopup", "Doli"),
			("CarPanel", "carPopup", "SelectCar carDecorationInPopup", "Car") }) {
			play.Do ("tap PushPanel " + stage);
			// The thaal pulses until tapped. Closing its popup and reopening it still lets
			// decoration 5 be picked, and picking it closes the popup.
			Assert.True (play.Get<TweenScale> ("Thaal").enabled);
			play.Do ("tap ThaalClicked Thaal");
			Assert.False (play.Get<TweenScale> ("Thaal").enabled);
			Assert.True (play.Shown (popup));
			play.Do ("tap OnPopupCloseButtonClicked");
			Assert.False (play.Shown (popup));
			play.Do ("tap ThaalClicked Thaal", "tap " + select + "/5");
			Assert.Equal (art + "/5", play.Texture ("decorationOnScreen"));
			Assert.False (play.Shown (popup));
			play.Do ("tap OnNextBtnClicked");
			Assert.True (play.Shown ("finalScreen"));
		}
		Assert.True (GameManager.Instance.Doli_Played && GameManager.Instance.Car_Played);
	}

	[Fact]
	public void CanopyRitualEndsWithTheBrideSlidingAndAllLevelsOpen ()
	{
		using Play play = new Play ();
		// Dress 3, chosen in dress-up, is worn in the canopy stage.
		play.Do ("tap PushPanel DressupPanel", "tap OnDressSelectionClicked dressInGrid/3", "tap PushPanel MandapPanel");
		Assert.Equal ("Dressup/Dress/3", play.Texture ("dressFeatures/0"));
		play.Do ("tap FirstTimeThaalClicked ThaalButton");
		Assert.True (play.Shown ("thaal") && play.Shown ("mandapPopup"));
		play.Do ("tap SelectMandap mandapDecorationInPopup/2");
		Assert.Equal ("Mandap/2", play.Texture ("decorationOnScreen"));
		// Picking a decoration starts the girl's move and the thaal's pulse. After 1.1 seconds, a
		// thaal tap adds the garland and reveals the sindoor, whose tap then shows the next
		// button.
		Assert.True (play.Get<TweenPosition> ("Girl").enabled && play.Get<TweenScale> ("thaal").enabled);
		play.Do ("wait 1.1", "tap ThaalClicked");
		Assert.True (play.Shown ("girlHaar") && play.Shown ("sindoor"));
		Assert.False (play.Shown ("thaal"));
		play.Do ("tap SindoorClicked");
		Assert.True (play.Shown ("girlSindoor") && play.Shown ("nextBtn"));
		play.Do ("tap OnNextBtnClicked", "wait 1.1");
		// One second after Next, the girl has slid to x 120.
		Assert.Equal (120, X (play, "Girl"));
		Assert.True (play.Shown ("finalScreen"));
		play.Do ("tap OnReplayButtonClicked");
		// Replay from the last stage returns to the map with all seven levels tappable, although
		// only two stages were played in this session.
		Assert.All (new[] { "Spa", "Makeup", "Dressup", "Mehndi", "Doli", "Car", "Mandap" }, l => Assert.True (play.Get<BoxCollider> ("levels/" + l).enabled));
	}

	[Fact]
	public void FinalScreenSharesAScreenshotAndLeadsOn ()
	{
		using Play play = new Play ();
		play.Do ("tap PushPanel CarPanel", "tap OnNextBtnClicked");
		string printed = play.Do ("tap OnShareButtonClicked");
		// The screenshot is written into the session's save folder, and its path opens the printed
		// share line.
		string shot = System.IO.Path.Combine (play.Folder, "Rani Padmavati.png");
		Assert.Contains ("[share] " + shot + " | Rani Padmavati | ", printed);
		byte[] png = System.IO.File.ReadAllBytes (shot);
		// Bytes 16 to 23 of a PNG hold the big-endian width and height from its IHDR chunk, so the
		// shot is 1280 by 720.
		Assert.Equal ((1280, 720), (png [16] << 24 | png [17] << 16 | png [18] << 8 | png [19], png [20] << 24 | png [21] << 16 | png [22] << 8 | png [23]));
		// While sharing, the logos replace the buttons; 0.7 seconds later the buttons are back and
		// the logos gone.
		Assert.True (play.Shown ("logos") && !play.Shown ("buttons"));
		play.Do ("wait 0.7");
		Assert.False (play.Shown ("logos") || !play.Shown ("buttons"));
		foreach ((string button, string panel) in new[] { ("OnReplayButtonClicked", "SelectionScene"), ("OnHomeButtonClicked", "MainMenu"), ("OnFeedBackClicked", "RateUsPanel") }) {
			play.Do ("tap " + button);
			Assert.Equal (panel, play.Top);
			play.Do ("tap PopMenu");
		}
	}
}
