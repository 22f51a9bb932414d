/*
 * Runs the example's levels through Host: each test loads a level, taps screen pixels and runs
 * frames, then checks live objects, PlayerPrefs, Host.Look's text and the console lines caught in
 * output. Host's objects, PlayerPrefs, Physics2D.gravity and Time.timeScale are static and shared
 * by every test, so parallel runs are off and the constructor sets back part of that state. Each
 * Host.Load clears the previous level's objects. Most tests start a round the same way, by tapping
 * 240, 300 in Level_1, and then drop prefab copies onto the bubble or wait for spawns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job the game offers, then the rules they rest on, all through the example's
/// levels. Level_1's screen: play area at 240,300; Sound 424,744; ShopButton 56,744; Exit 56,56;
/// VkShare 336,56; TwitterShare 424,56.
/// </summary>
public class JobTests {
    /// <summary>
    /// Levels are registered once for the whole run, so the indices 0 to 2 hold in every test.
    /// </summary>
    static JobTests() {
        Levels.Register();
    }

    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test. Resetting timeScale matters because the game-over
    /// test leaves it at 0, and with deltaTime = timeScale / 60 the next test's frames would stand
    /// still.
    /// </summary>
    public JobTests() {
        PlayerPrefs.DeleteAll();
        MouseManager.resetCounter();
        Time.timeScale = 1;
        Console.SetOut(output);
    }

    /// <summary>
    /// 1/60 s times 60 rounds to exactly one frame.
    /// </summary>
    static void Frame() => Host.Run(1 / 60f);
    static GameObject Find(string name) => Host.Live().FirstOrDefault(o => o.name == name);
    static T Get<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();
    /// <summary>
    /// TrimEnd drops a trailing carriage return, so lines match under either newline convention.
    /// </summary>
    int Printed(string line) => output.ToString().Split('\n').Count(l => l.TrimEnd() == line);

    /// <summary>
    /// Load builds the level at once. The tap's frame then runs Awake and Start before Update. The
    /// point 240, 300 is world point 0, 2.25, which lies inside the play area and no button.
    /// </summary>
    static MouseManager StartRound() {
        Host.Load(1);
        Host.Tap(240, 300);
        return Get<MouseManager>();
    }

    /// <summary>
    /// The copy overlaps its target at once, so the frame's physics sends the enter message. A
    /// spike or crystal arrives as a trigger, a stone as a collision.
    /// </summary>
    static void Hit(GameObject prefab, GameObject at) {
        UnityEngine.Object.Instantiate(prefab, at.transform.position, Quaternion.identity);
        Frame();
    }

    // Runs frames until objects appear, for a second at the most, and gives them.
    static List<GameObject> NextSpawn() {
        // The loop waits at most 60 frames, one second at timeScale 1. An empty list means nothing
        // new appeared in that second.
        var seen = Host.Live().ToHashSet();
        for (int i = 0; i < 60; i++) {
            Frame();
            var fresh = Host.Live().Where(o => !seen.Contains(o)).ToList();
            if (fresh.Count > 0) return fresh;
        }
        return new List<GameObject>();
    }

    [Fact]
    public void Splash_loads_Level_1_after_five_seconds() {
        Host.Load(0);
        // 4.9 s is 294 frames and 0.2 s adds 12 more, so the switch to Level_1 must fall between
        // 4.9 and 5.1 s.
        Host.Run(4.9f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void A_tap_on_the_play_area_starts_a_round_and_a_button_tap_does_not() {
        Host.Load(1);
        Frame();
        var mm = Get<MouseManager>();
        // Each point lies inside both a button and the play area. Raycast picks the button, whose
        // z 0 is nearer than the play area's 1. Sound is tapped twice, so its setting ends where
        // it began.
        foreach (var (x, y) in new[] { (424, 744), (424, 744), (56, 56), (336, 56), (424, 56) }) {
            Host.Tap(x, y);
            Assert.False(mm.startGame);
        }
        Host.Tap(240, 300);
        Host.Run(1);
        Assert.True(mm.startGame);
        // After the reset the sound pref is 0, which is even, so the start sound is expected
        // exactly once.
        Assert.Equal(1, Printed("sound: bubbleStart"));

        Host.Load(1);
        Frame();
        mm = Get<MouseManager>();
        Host.Tap(56, 744);
        Assert.False(mm.startGame);

        Host.Load(1);
        // With the play area gone the same tap still starts a round, so starting does not depend
        // on hitting its collider.
        UnityEngine.Object.Destroy(Find("PlayArea"));
        Frame();
        Host.Tap(240, 300);
        Assert.True(Get<MouseManager>().startGame);
    }

    [Fact]
    public void Every_load_requests_a_banner_and_every_seventh_shows_an_interstitial() {
        for (int load = 1; load <= 14; load++) {
            Host.Load(1);
            Frame();
            Assert.Equal(load, Printed("ad: banner YOUR_AD_UNIT_ID Banner Bottom"));
            Assert.Equal(load - 1, Printed("ad: banner destroyed"));
            // Integer division: loads 1 to 6 expect no interstitial, 7 to 13 expect one, and 14
            // expects two.
            Assert.Equal(load / 7, Printed("ad: interstitial shown"));
        }
    }

    [Fact]
    public void The_camera_follows_the_bubble_and_stays_after_a_loss() {
        StartRound();
        // Gravity of -0.8 times the bubble's scale of -0.1 gives 0.08 units/s² upward, so after 10
        // s the bubble is near y 4.
        Host.Run(10);
        var bubble = Find("Bubble").transform.position;
        Assert.True(bubble.y > 3);
        Assert.Equal(bubble.y + 3.5f, Camera.main.transform.position.y, 3);
        // After the spike's trigger the bubble is gone, and the camera is expected to stay put for
        // the next second.
        Hit(Get<Mod_1_Spawn>().spike, Find("Bubble"));
        var stay = Camera.main.transform.position.y;
        Host.Run(1);
        Assert.Equal(stay, Camera.main.transform.position.y);
    }

    [Fact]
    public void The_title_and_tap_to_play_show_on_the_menu_only() {
        Host.Load(1);
        Frame();
        // Look lists only enabled sprites that are on screen. Title at y 6 shows at 240, 600 and
        // TapToPlay at y 2 at 240, 360.
        Assert.Contains("sprite Title", Host.Look());
        Assert.Contains("sprite TapToPlay", Host.Look());
        Host.Tap(240, 300);
        Assert.DoesNotContain("sprite Title", Host.Look());
        Assert.DoesNotContain("sprite TapToPlay", Host.Look());
    }

    [Fact]
    public void A_point_a_second_and_the_record_saved_once_passed() {
        PlayerPrefs.SetInt("Record", 5);
        StartRound();
        Host.Run(3.5f);
        // About 3.5 s of play reads 3, drawn at 230, 0 counting from the top left. The record of 5
        // holds until the score passes it, and at about 6.5 s it becomes 6.
        Assert.Contains("gui Box \"3\" at 230,0", Host.Look());
        Assert.Equal(5, PlayerPrefs.GetInt("Record"));
        Host.Run(3);
        Assert.Equal(6, PlayerPrefs.GetInt("Record"));
    }

    [Fact]
    public void A_Destroyer_ends_the_round_banks_its_crystals_once_and_retry_reloads() {
        // 10 banked plus the round's 2 gives the expected 12, and the test checks it again later
        // to show the bank happens only once.
        PlayerPrefs.SetInt("Crystal", 10);
        var mm = StartRound();
        Host.Run(2.5f);
        PlayerPrefs.SetInt("crystal", 2);
        Hit(Get<Mod_1_Spawn>().stone, Find("Bubble"));
        Assert.Null(Find("Bubble"));
        Assert.True(mm.destroyManager.hasLost);
        Assert.False(mm.startGame);
        Assert.Equal(12, PlayerPrefs.GetInt("Crystal"));
        // 2.9 s after the loss timeScale is still 1, and by 3.1 s it is 0. Frames keep running
        // after that, but no time passes.
        Host.Run(2.9f);
        Assert.Equal(1, Time.timeScale);
        Host.Run(0.2f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(12, PlayerPrefs.GetInt("Crystal"));
        var screen = Host.Look();
        // GUI positions count from the top left of the 480 x 800 screen.
        Assert.Contains("gui Button [retryBut] at 165,400", screen);
        Assert.Contains("gui Box \"2\" at 230,275", screen);
        Assert.Contains("gui Box \"2\" at 230,340", screen);
        Assert.Contains("gui Label \"12\" at 240,400", screen);

        // 240, 300 from the bottom is 240, 500 from the top, which GUI.Button tests against the
        // retry rect starting at 165, 400. The reload happens at the end of that frame, and Frame
        // then starts the new level.
        Host.Tap(240, 300);
        Frame();
        Assert.NotSame(mm, Get<MouseManager>());
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void A_crystal_on_the_way_up_counts_with_its_sound_only_when_sound_is_on() {
        StartRound();
        // The crystal at y 10 is touched once the 1-unit bubble and the 0.6-unit crystal are less
        // than 0.8 apart, at y 9.2. 9.2 = 0.04 t² gives t ≈ 15.2 s, inside the 16 s run.
        Host.Run(16);
        Assert.Null(Find("Crystal(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("crystal"));
        Assert.Contains("gui Label \"1\" at 450,0", Host.Look());
        Assert.Equal(1, Printed("sound: crystalCrash"));

        // A pref of 1 is odd, which means sound off, so this round's crystal must print no second
        // crystalCrash line.
        PlayerPrefs.SetInt("sound", 1);
        StartRound();
        Hit(Get<Mod_1_Spawn>().crystal2, Find("Bubble"));
        Assert.Equal(1, PlayerPrefs.GetInt("crystal"));
        Assert.Equal(1, Printed("sound: crystalCrash"));
    }

    [Fact]
    public void The_sound_button_flips_by_parity_and_leaves_in_play() {
        // 3 is odd and shows offSound. One tap makes it 4 and shows onSound, and a second tap
        // makes it odd again, so the play tap gives no bubbleStart.
        PlayerPrefs.SetInt("sound", 3);
        Host.Load(1);
        Frame();
        Assert.Contains("sprite Sound [offSound]", Host.Look());
        Host.Tap(424, 744);
        Assert.Equal(4, PlayerPrefs.GetInt("sound"));
        Assert.Contains("sprite Sound [onSound]", Host.Look());
        Host.Tap(424, 744);
        Assert.Contains("sprite Sound [offSound]", Host.Look());
        Host.Tap(240, 300);
        Assert.Null(Find("Sound"));
        Assert.Equal(0, Printed("sound: bubbleStart"));
    }

    [Fact]
    public void The_shop_button_opens_the_shop_and_leaves_in_play() {
        Host.Load(1);
        // The tap falls in the level's first frame, after Awake and Start, and the shop loads at
        // that frame's end.
        Host.Tap(56, 744);
        Assert.Equal(2, Application.loadedLevel);
        StartRound();
        Assert.Null(Find("ShopButton"));
    }

    [Fact]
    public void The_shop_buys_and_selects_a_skin_and_shows_the_balance() {
        // The shop camera is at y 0, so pixels are x * 80 + 240, y * 80 + 400. bubbles[0] at -1.8,
        // 2.5 shows at 96, 600, and bubbles[9] at 0, -2.9 shows at 240, 168. Buying bubbles[0]
        // leaves 130 - 100 = 30.
        PlayerPrefs.SetInt("Crystal", 130);
        Host.Load(2);
        Frame();
        var shop = Get<ShopScript>();
        Assert.Equal(shop.bubbles[9].transform.position, shop.galka.transform.position);
        Host.Tap(96, 600);
        Assert.Equal(30, PlayerPrefs.GetInt("Crystal"));
        Assert.Equal(1, PlayerPrefs.GetInt("materials"));
        Assert.Equal(shop.bubbles[0].transform.position, shop.galka.transform.position);
        Assert.Contains("gui Label \"30\" at 450,0", Host.Look());
        Host.Tap(240, 168);
        Assert.Equal(0, PlayerPrefs.GetInt("materials"));
        Assert.Equal(shop.bubbles[9].transform.position, shop.galka.transform.position);

        Host.Load(2);
        Frame();
        Assert.Null(Find("prices[0]"));
        Assert.NotNull(Find("prices[1]"));
    }

    [Fact]
    public void Skins_cost_100_250_or_500_too_few_change_nothing_and_owned_ones_are_free() {
        PlayerPrefs.SetInt("Crystal", 1000);
        // materials 4 puts galka on bubbles[3], as 1 did on bubbles[0] and 0 on bubbles[9] in the
        // previous test.
        PlayerPrefs.SetInt("materials", 4);
        Host.Load(2);
        Frame();
        var shop = Get<ShopScript>();
        Assert.Equal(shop.bubbles[3].transform.position, shop.galka.transform.position);
        // These points are bubbles[2], [5] and [8], one per row: 1000 - 100 = 900, then 900 - 250
        // = 650, then 650 - 500 = 150.
        foreach (var (x, y, left) in new[] { (384, 600, 900), (384, 456, 650), (384, 312, 150) }) {
            Host.Tap(x, y);
            Assert.Equal(left, PlayerPrefs.GetInt("Crystal"));
        }
        // 240, 312 is bubbles[7]. With only 150 left nothing changes: materials stays at the 9 set
        // by buying bubbles[8], and its price label stays.
        Host.Tap(240, 312);
        Assert.Equal(150, PlayerPrefs.GetInt("Crystal"));
        Assert.Equal(0, PlayerPrefs.GetInt("bubble_8"));
        Assert.Equal(9, PlayerPrefs.GetInt("materials"));
        Assert.NotNull(Find("prices[7]"));
        // bubbles[2] is already owned, so choosing it again costs nothing and sets materials to 3.
        Host.Tap(384, 600);
        Assert.Equal(150, PlayerPrefs.GetInt("Crystal"));
        Assert.Equal(3, PlayerPrefs.GetInt("materials"));
        Assert.Equal(shop.bubbles[2].transform.position, shop.galka.transform.position);
    }

    [Fact]
    public void Twitter_opens_the_tweet_intent_with_the_escaped_message_and_record() {
        PlayerPrefs.SetInt("Record", 42);
        Host.Load(1);
        Frame();
        var share = Get<TwitterShare>();
        Host.Tap(424, 56);
        // Substring(6) skips the printed "open: ". The first '=' ends the text parameter's name.
        var url = output.ToString().Split('\n').Single(l => l.StartsWith("open: ")).Trim();
        Assert.StartsWith("open: https://twitter.com/intent/tweet?text=", url);
        Assert.DoesNotContain(" ", url.Substring(6));
        Assert.Equal(share.twitt1 + 42 + share.twitt2, WebUtility.UrlDecode(url.Substring(url.IndexOf("=") + 1)));
    }

    [Fact]
    public void Vk_opens_the_share_address_with_the_message_and_record() {
        PlayerPrefs.SetInt("Record", 42);
        Host.Load(1);
        Frame();
        var share = Get<VkShare>();
        Host.Tap(336, 56);
        Assert.Equal(1, Printed("open: http://m.vk.com/share.php?url=&title=" + WebUtility.UrlEncode(share.twitt1 + 42 + share.twitt2)));
    }

    [Fact]
    public void A_spike_phase_spawns_three_spikes_and_a_crystal_every_0_6_s_after_35_s() {
        // The fixed seed makes the random choices repeat from run to run. A gravity scale of 0
        // keeps the bubble near y 0, far below the rows at y 60.
        UnityEngine.Random.InitState(1);
        StartRound();
        Find("Bubble").GetComponent<Rigidbody2D>().gravityScale = 0;
        Host.Run(30.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("mod1Active"));
        // The phase flag is on by 30.5 s, yet no spike has appeared by 34.8 s. NextSpawn then
        // waits up to one more second for the first row.
        Host.Run(4.3f);
        Assert.Null(Find("Spike(Clone)"));
        var row = NextSpawn();
        Assert.Equal(new[] { "Spike(Clone)", "Spike(Clone)", "Spike(Clone)", "Crystal(Clone)" }, row.Select(o => o.name));
        Assert.Equal(row[0].transform.position, row[3].transform.position);
        Assert.Equal(new[] { 60, 61.5f, 63 }, row.Take(3).Select(o => o.transform.position.y));
        // Crystal copies have no body and never move, so comparing their y to exactly 60 counts
        // rows.
        Func<int> rows = () => Host.Live().Count(o => o.name == "Crystal(Clone)" && o.transform.position.y == 60);
        // One row at +0.55 s and two at +0.65 s put the next row between them, as 0.6 s apart
        // would.
        Host.Run(0.55f);
        Assert.Equal(1, rows());
        Host.Run(0.1f);
        Assert.Equal(2, rows());
    }

    [Fact]
    public void Stone_rows_move_the_crystal_lane_and_the_phase_ends_at_55_s_then_waits_30_s() {
        UnityEngine.Random.InitState(0);
        StartRound();
        Find("Bubble").GetComponent<Rigidbody2D>().gravityScale = 0;
        var spawn = Get<Mod_1_Spawn>();
        Host.Run(34.9f);
        Assert.Null(Find("Stone(Clone)"));
        int rows = 0, lastLane = -1;
        // Each fetch returns one row, and the loop stops at the first second with none. The
        // increment also runs on that last empty fetch, so rows ends equal to the rows seen.
        for (var row = NextSpawn(); row.Count > 0; row = NextSpawn(), rows++) {
            Assert.Equal(3, row.Count(o => o.name == "Stone(Clone)"));
            // The formula maps x -2.25, -0.75, 0.75 and 2.25 to lanes 0 to 3, the four mod2 spots.
            int lane = (int)Math.Round((row.Single(o => o.name == "Crystal2(Clone)").transform.position.x + 2.25f) / 1.5f);
            Assert.NotEqual(lastLane, lane);
            lastLane = lane;
        }
        // From 35 s to 55 s at 0.6 s a row gives about 33 rows; the range allows for where the
        // ends fall.
        Assert.InRange(rows, 33, 35);
        Assert.Equal(0, PlayerPrefs.GetInt("mod1Active"));
        Assert.InRange(spawn.time, 0, 1.1f);
        // This brings spawn.time to about 29.5 with the flag still 0. The flag is on one second
        // later, so the wait ends between 29.5 and 30.5 on that count.
        Host.Run(29.5f - spawn.time);
        Assert.Equal(0, PlayerPrefs.GetInt("mod1Active"));
        Host.Run(1);
        Assert.Equal(1, PlayerPrefs.GetInt("mod1Active"));
    }

    [Fact]
    public void The_background_places_two_tiles_at_start_and_two_on_each_check() {
        Host.Load(1);
        Frame();
        // Setting check by hand, then running 0.1 s (6 frames), yields tiles 18 units apart: 18
        // and 36, then 54 and 72.
        Get<RightBackGroundSpawn>().check = true;
        Host.Run(0.1f);
        var tiles = Host.Live().Where(o => o.name == "BackGround(Clone)").Select(o => o.transform.position.y);
        Assert.Equal(new[] { 18f, 36, 54, 72 }, tiles);
    }

    [Fact]
    public void The_side_movers_move_and_set_gravity_once_play_starts() {
        Host.Load(1);
        Host.Run(1);
        // Without a tap, gravity reads 0 and MoveRight has not left x -2. A second after the tap,
        // each mover is about a unit nearer the middle and gravity is -0.8.
        Assert.Equal(0, Physics2D.gravity.y);
        Assert.Equal(-2, Find("MoveRight").transform.position.x);
        Host.Tap(240, 300);
        Host.Run(1);
        Assert.InRange(Find("MoveRight").transform.position.x, -1.1f, -0.9f);
        Assert.InRange(Find("Movelefty").transform.position.x, 0.9f, 1.1f);
        Assert.Equal(-0.8f, Physics2D.gravity.y);
    }

    [Fact]
    public void The_monster_changes_its_sprite_when_the_bubble_touches_it() {
        Host.Load(1);
        Frame();
        // The first frame runs Awake and Start. The next frame's physics finds the bubble's body
        // over the monster's trigger and sends OnTriggerEnter2D to both.
        Find("Bubble").transform.position = Find("Monstr_1").transform.position;
        Frame();
        Assert.Equal("monstr_1_2", Find("Monstr_1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void A_spike_touching_a_Destroyer_removes_itself() {
        Host.Load(1);
        Frame();
        var spike = Get<Mod_1_Spawn>().spike;
        // One copy sits on the monster, a Destroyer trigger. Nothing with a collider is in Level_1
        // at y 40, so the other copy touches nothing.
        var touching = UnityEngine.Object.Instantiate(spike, Find("Monstr_1").transform.position, Quaternion.identity);
        var alone = UnityEngine.Object.Instantiate(spike, new Vector3(0, 40, 0), Quaternion.identity);
        Host.Run(0.1f);
        // The == here is Object's, which treats a destroyed object as null. Assert.Null would see
        // the reference, which is still live.
        Assert.True(touching == null);
        Assert.False(alone == null);
    }

    [Fact]
    public void The_trail_uses_the_selected_skin_emits_in_play_and_goes_at_game_over() {
        PlayerPrefs.SetInt("materials", 3);
        Host.Load(1);
        Frame();
        var trail = Find("miniBubbles");
        // The pref value 3 picks element 3 of the trail's material array.
        Assert.Equal("bubbles[3]", trail.GetComponent<ParticleSystemRenderer>().sharedMaterial.name);
        Assert.False(trail.GetComponent<ParticleSystem>().enableEmission);
        Host.Tap(240, 300);
        Assert.True(trail.GetComponent<ParticleSystem>().enableEmission);
        Hit(Get<Mod_1_Spawn>().spike, Find("Bubble"));
        Assert.True(trail == null);
    }
}
