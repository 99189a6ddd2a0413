/*
 * Checks the sound paths: the play, pause and stop buttons on the menu music, the sound manager's
 * two volume setters, and the menu and player sounds that play only while sound is on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	static AudioSource Music() { return Camera.main.GetComponent<AudioSource>(); }

	void Click(string button)
	{
		Engine.Click(button);
		Engine.Frame();
	}

	[Fact]
	public void AudioControlButtonsPlayPauseAndStopTheMenuMusic()
	{
		PlayerPrefs.SetInt("Musical", 0);
		Start("bomberman");
		Assert.False(Music().isPlaying);
		Click("Play");
		Assert.True(Music().isPlaying);
		Click("Pause");
		Assert.False(Music().isPlaying);
		Click("Play");
		Click("Stop");
		Assert.False(Music().isPlaying);
	}

	[Fact]
	public void SoundManagerVolumesGoToItsOwnMusicAndEffectSources()
	{
		Start("bomberman");
		BMsoundManager.GetInstance().musicVolume(0.25f);
		BMsoundManager.GetInstance().effectVolume(0.5f);
		float[] volumes = Camera.main.gameObject.GetComponents<AudioSource>().Select(a => a.volume).ToArray();
		// The camera has three sources in this order. The first keeps volume 1, and the music and
		// effect volumes go to the second and third.
		Assert.Equal(new[] { 1f, 0.25f, 0.5f }, volumes);
	}

	[Fact]
	public void MenuSoundsPlayOnlyWithSoundOn()
	{
		PlayerPrefs.SetInt("Sound", 0);
		Start("bomberman");
		GameObject page = Find("GameScene").GetComponent<GameScene>().modeSelectPage.gameObject;
		Press(20);
		// With sound off, no AudioSource is added to the page at all.
		Assert.Null(page.GetComponent<AudioSource>());
		BMsoundManager.GetInstance().playEffect();
		Press(19);
		Assert.True(page.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PlayerSoundPlaysOnlyWithSoundOn()
	{
		Start(Scenes.Battle);
		Wait(1);
		audio sound = Find("Player1001(Clone)").GetComponent<audio>();
		// The player sound follows the SceneManager switch. When it plays, it uses the component's
		// own stored volume.
		SceneManager.GetInstance().SetSoundMonster(false);
		sound.Play();
		Assert.False(sound._music.isPlaying);
		SceneManager.GetInstance().SetSoundMonster(true);
		sound.Play();
		Assert.True(sound._music.isPlaying);
		Assert.Equal(sound._musicVolume, sound._music.volume);
	}
}
