using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

// The example host: plays the island scene, hands the scripts what Unity's physics, input and UI
// would, and prints a line a job with what the scripts computed. Saving builds restarts the scene, so
// its line, 8, comes last.
var s = new Island();
// The first frame calls Start on every active script before any FixedUpdate or Update.
Island.Run(0.1f);
var player = s.player;
var playerBody = player.GetComponent<Rigidbody>();
var steps = player.GetComponent<AudioSource>();

// SendMessage calls the method by name on each script of Arms. The line then reads the axe blade's
// Collider.enabled, which SwitchMeleeTrigger sets.
s.arms.gameObject.SendMessage("MeleeTriggerOff");
Say($"1 melee trigger after the animation event: {s.weapon.meleeTrigger.enabled}");

// The rock is sent first, and rockBoards records inBoat before the player ever enters.
s.boat.gameObject.SendMessage("OnTriggerEnter", s.rock);
bool rockBoards = s.boat.inBoat;
s.boat.gameObject.SendMessage("OnTriggerEnter", s.playerCol);
Say($"2 boarding: rock {rockBoards}, player {s.boat.inBoat}, gravity {playerBody.useGravity}, head bob " +
    $"{player.GetComponent<FirstPersonController>().m_UseHeadBob}, steps {steps.volume}, skip button {s.boatBtn.transform.localScale} " +
    $"for {s.boatBtn.boat.name}, yaw {player.transform.rotation.eulerAngles.y}");

// Ten frames run with these axes. Only Vertical is set back to 0 afterwards, so Horizontal stays
// at 0.2 for every later frame.
CrossPlatformInputManager.SetAxis("Vertical", 1);
CrossPlatformInputManager.SetAxis("Horizontal", 0.2f);
Island.Run(1);
CrossPlatformInputManager.SetAxis("Vertical", 0);
var boatBody = s.boat.GetComponent<Rigidbody>();
// The stub Rigidbody only sums each AddForce and AddTorque call, so force and torque are totals
// over the ten frames, not a simulated motion.
Say($"3 steering 1 s, axes 1 and 0.2: force {boatBody.addedForce}, torque {boatBody.addedTorque}, player {player.transform.position}, boat {s.boat.transform.position}");

s.boatBtn.SkipBoat();
// The cooldown is read right after skipping, and the player tries to board again at once. 5.2 s
// later, the timer is read a second time.
float cooldown = s.boat.timer;
s.boat.gameObject.SendMessage("OnTriggerEnter", s.playerCol);
bool reboards = s.boat.inBoat;
Island.Run(5.2f);
Say($"4 leaving: cooldown {cooldown}, reboards {reboards}, gravity {playerBody.useGravity}, steps {steps.volume}, " +
    $"skip button {s.boatBtn.transform.localScale}, cooldown 5.2 s later {s.boat.timer}");

// bots holds the crab and every spawned bot. The Where leaves the crab out, so only spawn
// positions are printed.
Say($"5 bots: {s.gc.bots.Count} of at most {s.gc.maxBots}, spawned at " + string.Join(" ", s.gc.bots.Where(b => b != s.bot).Select(b => b.transform.position)));

Say($"6 health bar of {s.hpBar.bot.name}: red {s.hpBar.redBar.localScale.x}, white {s.hpBar.whiteBar.localScale.x}, turned {s.hpBar.transform.rotation.eulerAngles}");

// The planks are collected before the hit so they can still be read after the crate is destroyed
// and compares equal to null.
var planks = s.crate.GetComponentsInChildren<Rigidbody>();
s.crate.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 3) });
Say($"7 crate hit at 3: gone {s.crate == null}, " + string.Join(", ", planks.Select(p => $"{p.name} free {p.transform.parent == null} pushed {p.addedForce}")));

// The first purchase is tried with 0 scores. The second comes after setting 25 scores and pausing.
s.shopItem.BuyR();
int woodPoor = s.gc.playerData.items[(int)ItemType.Wood];
s.gc.scores = 25;
s.gc.SetPause(true);
s.shopItem.BuyR();
Say($"9 shop {s.shopItem.txtRes.text} {s.shopItem.txtCount.text} for {s.shopItem.txtCost.text}: wood with 0 scores {woodPoor}; with 25: " +
    $"wood {s.gc.playerData.items[(int)ItemType.Wood]}, scores {s.gc.scores}, time scale {Time.timeScale}, Mag open {GameObject.Find("Mag") != null}");

// Each touch array lasts one 0.1 s frame: it begins at (500, 200), ends at (520, 700) on the next
// frame, and is then cleared.
Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(500, 200) } };
Island.Run(0.1f);
Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(520, 700) } };
Island.Run(0.1f);
Input.touches = new Touch[0];
Say($"10 swipe (500, 200) to (520, 700): dv {s.swipe.dv}");

s.forest.doIt = true;
Island.Run(0.1f);
Say($"11 prefab tool: " + string.Join(", ", s.forest.GetComponentsInChildren<Tree>().Select(t => t.name + t.transform.position)) + $", doIt {s.forest.doIt}");

s.coldZone.gameObject.SendMessage("OnTriggerEnter", s.playerCol);
float inside = s.gc.fTempedReg;
s.coldZone.gameObject.SendMessage("OnTriggerExit", s.playerCol);
Say($"12 cold zone: mesh gone {s.coldZone.GetComponent<MeshRenderer>() == null}, inside {inside}, left {s.gc.fTempedReg}");

// Forty 0.1 s frames sample the coin's height. low and high start at the extreme floats, so the
// first sample replaces both.
float low = float.MaxValue, high = float.MinValue;
for (int i = 0; i < 40; i++)
{
    Island.Run(0.1f);
    low = System.Math.Min(low, s.coin.transform.position.y);
    high = System.Math.Max(high, s.coin.transform.position.y);
}
float spin = s.coin.transform.rotation.eulerAngles.z;
// money is GameController.scores, so this is what is left after the shop, before the coin is
// picked up.
int money = s.pc.money;
s.coin.gameObject.SendMessage("OnTriggerEnter", s.playerCol);
Say($"13 coin: bobbed {low:0.###}..{high:0.###}, spun to {spin:0.#}, money {money} to {s.pc.txtScore.text}, " +
    $"sound {GameObject.Find("sndCoin").GetComponent<AudioSource>().isPlaying}, gone {s.coin == null}");

s.workbench.gameObject.SendMessage("OnTriggerEnter", s.playerCol);
// The panels and time scale are captured while the player is inside, then compared with the state
// after leaving.
string opened = $"{s.gc.playerData.recList}, time scale {Time.timeScale}, playing panel {s.gc.plaingpanel.activeSelf}, inventory {s.gc.inventorypanel.activeSelf}";
s.workbench.gameObject.SendMessage("OnTriggerExit", s.playerCol);
Say($"14 craft area: entering {opened}; leaving {s.gc.playerData.recList}");
// Sets Time.timeScale back to 1, whatever the shop and craft area left it at.
s.gc.SetPause(false);

player.transform.rotation = Quaternion.Euler(0, 100, 0);
s.creator.target.position = new Vector3(3.1f, 0.4f, -2.9f);
s.creator.objtype = ItemType.BWall;
// One frame with the player turned to yaw 100 and the target at a non-grid point. The preview's
// position, yaw and scale are then printed.
Island.Run(0.1f);
var preview = s.creator.transform;
Say($"15 BWall preview for {s.creator.target.position}, yaw 100: at {preview.position}, yaw {preview.rotation.eulerAngles.y}, scale {preview.localScale}");

// One BWall is added to the inventory, so the printed count shows what placing takes from it.
s.gc.LootTheItem(ItemType.BWall);
// Instantiate copies the loaded prefab as "BWall(Clone)", makes it live and wakes its scripts.
s.creator.obj = (GameObject)Object.Instantiate(Resources.Load("BWall"), new Vector3(), new Quaternion());
s.creator.CreateObj();
// The build at currentNum is read after CreateObj.
Build last = s.saver.builds[s.saver.currentNum];
Say($"16 placed at {s.creator.obj.transform.position} turned {s.creator.obj.transform.rotation.eulerAngles}, walls left {s.gc.playerData.items[(int)ItemType.BWall]}, " +
    $"saved {last.it} ({last.x}, {last.y}, {last.z}), preview {preview.localScale}, button {s.gc.btnCreator.transform.localScale}, now {s.creator.objtype}");

// 211 frames run before the recipes DataLoader filled are printed.
Island.Run(21.1f);
Say($"17 craft data: " + string.Join("; ", s.data.recipes.Select(r => r.result + " = " + string.Join(" + ", r.ingredients.Select(i => i.type + " x" + i.count)))));

// AddComponent wakes the fish before destroyTimer is set to 3.
var fish = new GameObject("CaughtFish").AddComponent<FishItem>();
fish.destroyTimer = 3;
// Five seconds of frames run while paused, so Time.deltaTime is 0 in them. Then 3.2 s run
// unpaused.
s.gc.SetPause(true);
Island.Run(5);
bool pausedStays = fish != null;
s.gc.SetPause(false);
Island.Run(3.2f);
Say($"18 fish (3 s): there after 5 s paused {pausedStays}, after 3.2 s more {fish != null}");

// A local function read at three points: 70 s, then 80 s more, then after the palm is gone.
string Stage() => $"day {s.flower.ilife} width {s.flower.transform.localScale.x:0.##} loot {s.palm.loot.ingredients[0].count}";
string growing = Stage();
Island.Run(70);
string holding = Stage();
Island.Run(80);
string shrinking = Stage();
// The stub destroys at once, so the flower's palm is already gone in the next frame.
Object.Destroy(s.palm.gameObject);
Island.Run(1.2f);
Say($"19 flower: {growing}; {holding}; {shrinking}; tree felled: health {s.gc.playerData.health}, gone {s.flower == null}");

s.resBar.ActivateBar(s.stone);
string shown = $"{s.resBar.bar.activeSelf} {s.resBar.text.text}";
Island.Run(0.1f);
float fill = s.resBar.ind.fillAmount;
var boards = new GameObject("BPlanks").AddComponent<TreeController>();
// CraftingRecipe is a struct, but its ingredients array is a reference, so boards and stone share
// one array.
boards.loot = s.stone.loot;
s.resBar.ActivateBar(boards);
string boardsLabel = s.resBar.text.text;
Island.Run(4.1f);
Say($"20 resource bar: stone {shown} fill {fill}; BPlanks {boardsLabel}; {s.resBar.timer} s later {s.resBar.bar.activeSelf}");

// The hint is shown while paused, and frames still run with 0.1 s of unscaled time each.
s.hint.gameObject.SetActive(true);
s.gc.SetPause(true);
Island.Run(0.5f);
bool half = s.hint.gameObject.activeSelf;
Island.Run(0.7f);
Say($"21 hint, paused: shown after 0.5 s {half}, after 1.2 s {s.hint.gameObject.activeSelf}");
s.gc.SetPause(false);

s.phrase.gameObject.SetActive(true);
Island.Run(4);
bool early = s.phrase.gameObject.activeSelf;
Island.Run(1.1f);
bool late = s.phrase.gameObject.activeSelf;
// Activating the phrase again runs OnEnable once more. Awake does not run again.
s.phrase.gameObject.SetActive(true);
Island.Run(1);
bool again = s.phrase.gameObject.activeSelf;
s.phrase.Hide();
Say($"22 phrase shown after 4 s {early}, 5.1 s {late}; re-enabled 1 s {again}; Hide() {s.phrase.gameObject.activeSelf}");

var spot = new GameObject("Spot").transform;
spot.position = new Vector3(6, 0, -4);
spot.rotation = Quaternion.Euler(270, 180, 0);
s.saver.AddBuild(ItemType.BFloor, spot);
s.saver.SaveAllBuilds();
// currentNum is read after saving, to name the PlayerPrefs key "bd" + saved + "t".
int saved = s.saver.currentNum;
// The new Island kills every object. PlayerPrefs persist, so its BuildSaver can restore the floor,
// which Instantiate names "BFloor(Clone)".
s = new Island();
Island.Run(1.1f);
var loaded = GameObject.Find("BFloor(Clone)").transform;
Say($"8 builds: saved bd{saved}t {PlayerPrefs.GetString("bd" + saved + "t")}; restarted: {loaded.name} at {loaded.position} turned {loaded.rotation.eulerAngles}, currentNum {s.saver.currentNum}");

static void Say(string line) => System.Console.WriteLine(line);
