using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AudioTests {
	[Fact]
	public void AudioManagerLoadsItsClipsSwitchesThemesAndPlaysEffects() {
		Player.Reset();
		var go = new GameObject("Audio Manager (Persistent)");
		var source = go.AddComponent<AudioSource>();
		go.AddComponent<AudioManager>();
		Player.Frame(1 / 30f);

		AudioManager.music("main");
		Assert.Equal("main_theme", source.clip.name);
		Assert.True(source.isPlaying);
		source.Stop();
		AudioManager.music("main");
		Assert.False(source.isPlaying);
		AudioManager.music("play");
		Assert.Equal("play_theme", source.clip.name);
		Assert.True(source.isPlaying);

		AudioManager.play("cash");
		Assert.Equal("cash", source.oneShot.name);
		AudioManager.play("chip");
		Assert.StartsWith("chip", source.oneShot.name);
		Assert.Equal("play_theme", source.clip.name);

		AudioManager.volume(0.25f);
		Assert.Equal(0.25f, source.volume);
	}
}
