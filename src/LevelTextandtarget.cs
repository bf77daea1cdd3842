/*
 * Builds the objective text for the current level and shows it in a GUIText. The numbers in the
 * text are how many pee, poop, human-attack and dog-attack tasks are left, computed as
 * GameLevelManager's targets minus its current counts and clamped at zero. TaskToAchieve picks a
 * sentence by theme and level, and After turns each '-' in that sentence into a line break. When
 * the GameLevelManager singleton exists at enable time, all of this runs in OnEnable. Otherwise
 * mb_gameStart defers a rebuild to Start, and the counts stay at their default of zero.
 */
using UnityEngine;

public class LevelTextandtarget : MonoBehaviour {

	/// <summary>
	/// Raw sentence that uses '-' as a line-break marker. It can be set in the inspector, and
	/// TaskToAchieve overwrites it only when the theme and level match one of its cases.
	/// </summary>
	public string _levelDescriptionText;
	public GUIText _levelDescription;

	private int mi_atkDog;
	private int mi_atkHuman;
	private int mi_piss;
	private int mi_poop;

	/// <summary>
	/// Set only when GameLevelManager was null in OnEnable, so that Start builds the text instead.
	/// </summary>
	private bool mb_gameStart;

	void OnEnable() {

		if(GameLevelManager.s_gameLevelManager != null) {

			// Remaining equals target minus done. For example, a poop target of 3 with 1 already
			// done gives 2.
			mi_poop = GameLevelManager.s_gameLevelManager.mi_shitLoc - GameLevelManager.s_gameLevelManager.mi_curShit;
			mi_piss = GameLevelManager.s_gameLevelManager.mi_pissLoc - GameLevelManager.s_gameLevelManager.mi_curPiss;
			mi_atkHuman = GameLevelManager.s_gameLevelManager.mi_humanAtk - GameLevelManager.s_gameLevelManager.mi_curHumanAtk;
			mi_atkDog = GameLevelManager.s_gameLevelManager.mi_dogAtk - GameLevelManager.s_gameLevelManager.mi_curDogAtk;

			// The done count can pass the target, so negatives are shown as 0. For example, a
			// target of 2 with 3 done gives -1, which is clamped to 0.
			mi_piss = mi_piss < 0 ? 0 : mi_piss;
			mi_poop = mi_poop < 0 ? 0 : mi_poop;
			mi_atkDog = mi_atkDog < 0 ? 0 : mi_atkDog;
			mi_atkHuman = mi_atkHuman < 0 ? 0 : mi_atkHuman;

			TaskToAchieve();
		}
		else {
			mb_gameStart = true;
		}

		// Runs in both branches. In the deferred branch it first shows the inspector text, and
		// Start replaces that text later.
		After();
	}

	void After() {

		string[] temp = { _levelDescriptionText };
		// Text with no dash stays as one line. "a - b" splits into "a " and " b", so the result is
		// "a \n b\n": the spaces around the dash are kept and a trailing newline is added.
		if(_levelDescriptionText.Contains("-")) {
			temp = _levelDescriptionText.Split('-');
		}

		string to = string.Empty;
		for(int i = 0; i<temp.Length; i++) {
			to += temp[i] + "\n";
		}

		_levelDescription.text = to;
	}

	void Start() {

		// OnEnable skipped filling the counts in this case, so every number in the sentence is 0.
		if(mb_gameStart) {
			TaskToAchieve();
			After();
		}
	}

	/// <summary>
	/// Any theme other than "City" uses the second set of sentences. A level that matches no case
	/// leaves _levelDescriptionText as it was.
	/// </summary>
	void TaskToAchieve() {

		if(StaticVariables.sv_selectedTheme == "City") {

			if(StaticVariables.sv_selectedlvl == "Level4") {
				_levelDescriptionText = "Piss at " + mi_piss.ToString() + " Location, Attack " + mi_atkDog.ToString() + " dogs - and attack " + mi_atkHuman.ToString() + " human";
			}
			else if(StaticVariables.sv_selectedlvl == "Level5") {
				_levelDescriptionText = "Piss at " + mi_piss.ToString() + " spot, attack " + mi_atkHuman.ToString() + " humans - and Poop at " + mi_poop.ToString() + " spots";
			}
			else if(StaticVariables.sv_selectedlvl == "Level6") {
				_levelDescriptionText = "Attack " + mi_atkDog.ToString() + " dogs who are trying - to mess with you - and take over their territory - by Pissing in " + mi_piss.ToString() + " spots ";
			}
			else if(StaticVariables.sv_selectedlvl == "Level7") {
				_levelDescriptionText = "Mess up the place, Piss at " + mi_piss.ToString() + " spots - and Poop at " + mi_poop.ToString() + " more";
			}
			else if(StaticVariables.sv_selectedlvl == "Level8") {
				_levelDescriptionText = "The humans are planning to call a dog catcher -to get rid of you. Attack " + mi_atkHuman.ToString() + " humans - to send a message";
			}
			else if(StaticVariables.sv_selectedlvl == "Level9") {
				_levelDescriptionText = "A dog show is being Conducted at the park - Disrupt it by attacking " + mi_atkHuman.ToString() + " humans and " + mi_atkDog.ToString() + " dogs";
			}
			else if(StaticVariables.sv_selectedlvl == "Level10") {
				_levelDescriptionText = mi_atkDog.ToString() + " dogs have ganged up to beat you, - Show them whose the ALPHA DOG";
			}
		}
		else {
			if(StaticVariables.sv_selectedlvl == "Level1") {
				_levelDescriptionText = "Mess up the village , Pee at " + mi_piss.ToString() + " spot - and Pee at " + mi_piss.ToString();
			}
			else if(StaticVariables.sv_selectedlvl == "Level2") {
				_levelDescriptionText = "Mark your territory by - pissing at " + mi_piss.ToString() + " spots - and mess it up too by- pooping at " + mi_poop.ToString() + " more spots";
			}
			else if(StaticVariables.sv_selectedlvl == "Level3") {
				_levelDescriptionText = "Beat " + mi_atkDog.ToString() + " dogs and mark your territory by - Pissing at " + mi_piss.ToString() + " spot";
			}
			else if(StaticVariables.sv_selectedlvl == "Level5") {
				_levelDescriptionText = "Beat " + mi_atkDog.ToString() + " dogs and -attack " + mi_atkHuman.ToString() + " humans - who think they aren't afraid of you.";
			}
			else if(StaticVariables.sv_selectedlvl == "Level6") {
				_levelDescriptionText = "Piss at " + mi_piss.ToString() + " spot , poop at " + mi_poop.ToString() + " spot - and attack " + mi_atkHuman.ToString() + " humans";
			}
			else if(StaticVariables.sv_selectedlvl == "Level7") {
				_levelDescriptionText = "poop at " + mi_poop.ToString() + " spot, piss at " + mi_piss.ToString() + " spot, - attack " + mi_atkDog.ToString() + " dogs and frighten " + mi_atkHuman.ToString() + " humans";
			}
			else if(StaticVariables.sv_selectedlvl == "Level8") {
				_levelDescriptionText = "Mess up the village, Poop at " + mi_poop.ToString() + " spot, - Piss at " + mi_piss.ToString() + " more, beat " + mi_atkDog + " dog, - frighten " + mi_atkHuman.ToString() + " humans";
			}
			else if(StaticVariables.sv_selectedlvl == "Level9") {
				_levelDescriptionText = "Poop at " + mi_poop.ToString() + " spot, piss at " + mi_piss.ToString() + " spot - beat " + mi_atkDog.ToString() + " dogs and - Frighten " + mi_atkHuman.ToString() + " humans";
			}
			else if(StaticVariables.sv_selectedlvl == "Level10") {
				_levelDescriptionText = "Your the Alpha now, beat " + mi_atkDog.ToString() + " dogs and - Frighten " + mi_atkHuman.ToString() + " humans";
			}
		}
	}

}
