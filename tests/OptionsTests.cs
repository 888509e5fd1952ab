/*
 * Checks the options and labels. The three sound modes decide whether effects and music may start,
 * and the chosen mode is saved and restored as pressed buttons. The toggle buttons act as a group
 * in which one press releases the others and none may stay pressed. MyLocale labels follow the
 * saved or chosen language but keep their text when the id or language is unknown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class OptionsTests
{
	/// <summary>
	/// Stops both sources, asks SoundManager to start each one, and reports which actually play,
	/// which shows what the current mode lets through.
	/// </summary>
	static (bool effect, bool music) Sounds()
	{
		AudioSource coin = Play.Find<AudioSource>("snd_coin"), music = Play.Find<AudioSource>("snd_music_main");
		coin.Stop();
		music.Stop();
		SoundManager.Play("snd_coin");
		SoundManager.StartMusic("snd_music_main");
		return (coin.isPlaying, music.isPlaying);
	}

	[Fact]
	public void Sound_modes_mute_effects_and_music_and_are_restored()
	{
		Play.Launch();
		SoundOptions options = Object.FindObjectOfType<SoundOptions>();
		options.Option1();
		// Option1 lets nothing play, Option2 only effects, and Option3 both.
		Assert.Equal((false, false), Sounds());
		options.Option2();
		Assert.Equal((true, false), Sounds());
		options.Option3();
		Assert.Equal((true, true), Sounds());
		options.Option2();
		Play.Relaunch();
		options = Object.FindObjectOfType<SoundOptions>();
		// Option2 is saved as sfx_only and, after a relaunch, it is the only pressed button.
		Assert.Equal(("sfx_only", false, true, false), (GlobalVars.sounds, options.option1.is_pressed, options.option2.is_pressed, options.option3.is_pressed));
		Assert.Equal(options.option2.color_pressed, options.option2.GetComponentInChildren<Text>().color);
		options.RollIn();
		options.RollIn();
		options.RollIn();
		// Each RollIn switches between the in and out triggers, starting with in.
		Assert.Equal(new[] { "in", "out", "in" }, options.GetComponent<Animator>().triggers);
	}

	[Fact]
	public void Toggle_press_releases_the_others_and_a_second_press_releases_it()
	{
		Play.Launch();
		SoundOptions options = Object.FindObjectOfType<SoundOptions>();
		SteeringButtonToggle off = options.option1;
		off.OnPointerDown(new PointerEventData());
		Assert.Equal((true, false, false), (off.is_pressed, options.option2.is_pressed, options.option3.is_pressed));
		Assert.Equal(off.color_pressed, off.GetComponentInChildren<Text>().color);
		Assert.Equal(off.color_released, options.option3.GetComponentInChildren<Text>().color);
		off.OnPointerDown(new PointerEventData());
		// A second press of the same button releases it, leaving no option pressed.
		Assert.Equal((false, false, false), (off.is_pressed, options.option2.is_pressed, options.option3.is_pressed));
		Assert.Equal(off.color_released, off.GetComponentInChildren<Text>().color);
		var pictured = new GameObject("pictured").AddComponent<SteeringButtonToggle>();
		pictured.images = true;
		pictured.img = pictured.gameObject.AddComponent<Image>();
		pictured.untoggle = new SteeringButtonToggle[0];
		pictured.color_pressed = Color.white;
		pictured.color_released = new Color(0f, 0f, 0f, 1f);
		pictured.Set(false);
		// With images set, the pressed and released colors go to img instead of a text label.
		Assert.Equal(pictured.color_released, pictured.img.color);
		pictured.OnPointerDown(new PointerEventData());
		Assert.Equal(pictured.color_pressed, pictured.img.color);
	}

	static string PlayLabel() => Play.Find<Text>("lbl_play").text;

	/// <summary>
	/// Builds a stray label with MyLocale added before Text; the tests run Host.Frame before
	/// reading it, so MyLocale has acted by then.
	/// </summary>
	static Text Label(string text, string text_id)
	{
		var label = new GameObject(text_id);
		label.AddComponent<MyLocale>().text_id = text_id;
		Text shown = label.AddComponent<Text>();
		shown.text = text;
		return shown;
	}

	[Fact]
	public void Labels_show_the_chosen_language_upper_cased()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("language", "English");
		Play.Relaunch();
		Assert.Equal("play", PlayLabel());
		GameCore.instance.GoScene("language");
		Host.Frame();
		Object.FindObjectOfType<GameLanguage>().SetLanguage("Polish");
		Host.Frame();
		Assert.Equal(("game", "Polish"), (SceneManager.GetActiveScene().name, PlayerPrefs.GetString("language")));
		// Choosing Polish saves it, returns to the game scene and translates the play label.
		Assert.Equal("GRAJ", PlayLabel());
		Text odd = Label("unknown", "no such id");
		Host.Frame();
		GlobalVars.language = "Klingon";
		Text other = Label("play", "play");
		Host.Frame();
		// An unknown id or an unknown language leaves the label's own text unchanged.
		Assert.Equal(("unknown", "play"), (odd.text, other.text));
		GlobalVars.language = "Russian";
		Text back = Label("back", "back");
		Text resume = Label("continue", "continue");
		Host.Frame();
		Assert.Equal(("НАЗАД", "ПРОДОЛЖИТЬ"), (back.text, resume.text));
		GameCore.instance.GoScene("language");
		Host.Frame();
		Host.Press(KeyCode.Escape);
		Host.Run(0.05f);
		// Escape in the language scene goes back to the game scene after a short delay.
		Assert.Equal("game", SceneManager.GetActiveScene().name);
	}
}
