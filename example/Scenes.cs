/*
 * Builds the objects of each scene in code, as the engine would from the scene files: the scripts,
 * a blank placeholder for each public reference field, and by hand only shared objects, names the
 * code compares and values an inspector would set.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs through Engine.buildScene right after the old scene is unloaded. Each GameObject made here
/// joins the new scene from its constructor, and scripts later run in the order their components
/// are added here.
/// </summary>
public static class Scenes
{
	// Both scenes' menuColor: plain and highlighted.
	static readonly Color[] menuColours = { new Color(1f, 1f, 1f), new Color(1f, 0.8f, 0f) };

	/// <summary>
	/// An unknown name throws ArgumentException, which Host.Do does not catch.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "intro") Intro();
		else if (name == "menus") Menus();
		else if (name == "level3") Level3();
		else throw new ArgumentException("no scene " + name);
	}

	static void Intro()
	{
		PELREVEX_Script intro = new GameObject("intro").AddComponent<PELREVEX_Script>();
		// Fill runs before loadingText is switched off, because the field is empty until Fill
		// gives it a placeholder.
		Fill(intro);
		intro.loadingText.enabled = false;
	}

	static void Menus()
	{
		GameObject mainCamera = MainCamera();
		GameObject menuObject = Make("menu", typeof(Renderer), typeof(TextMesh));
		MenuScript menu = menuObject.AddComponent<MenuScript>();
		menu.camera = mainCamera.transform;
		// Every build of either scene gets the same static array, so any change a script makes to
		// its entries lasts across scene loads.
		menu.menuColor = menuColours;

		// Each Item call makes one object. It returns the object's collider for the menuN field,
		// and the out argument takes its text renderer.
		menu.menu1 = Item("How to play - text", out menu.howToPlayText);
		menu.menu2 = Item("Start! - text", out menu.start);
		menu.menu3 = Item("Options - text", out menu.options);
		menu.menu4 = Item("optionsScreenText1", out menu.optionsScreenText1);
		menu.menu5 = Item("optionsScreenText2", out menu.optionsScreenText2);
		menu.menu6 = Item("optionsScreenText3", out menu.optionsScreenText3);
		menu.menu7 = Item("optionsScreenText4", out menu.optionsScreenText4);
		menu.menu8 = Item("x", out menu.closeWindow);
		menu.menu9 = Item("riderColorText02", out menu.riderColorText02);
		menu.menu10 = Item("riderColorText03", out menu.riderColorText03);
		menu.menu11 = Item("riderColorText05", out menu.riderColorText05);
		menu.menu12 = Item("riderColorText06", out menu.riderColorText06);
		menu.menu13 = Item("riderColorText08", out menu.riderColorText08);
		menu.menu14 = Item("riderColorText09", out menu.riderColorText09);
		menu.menu15 = Item("riderColorText10", out menu.riderColorText10);
		menu.menu16 = Item("riderColorText12", out menu.riderColorText12);
		menu.menu17 = Item("areYouSureText2", out menu.areYouSureText2);
		menu.menu18 = Item("areYouSureText4", out menu.areYouSureText4);

		// The rider preview's colour is the default rider colour.
		GameObject rider = Make("optionsRider", typeof(Renderer));
		rider.renderer.material.color = new Color(1f, 0.5f, 0f);
		menu.optionsRider = rider.renderer;
		menu.optionsRiderTransform = rider.transform;

		GameObject highScore = Make("highScoreText", typeof(Renderer), typeof(TextMesh));
		highScore.AddComponent<ScoreDisplayScript>().isHighScore = true;
		menu.highScoreText = highScore.renderer;
		// Fill comes after the hand-set fields because it fills only fields that are still null,
		// so those values stay.
		Fill(menu);

		// The colour rows' end swatches; the script places the ones between.
		string[] rows = { "R", "G", "B" };
		for (int row = 0; row < 3; row++)
		{
			// The swatch fields are GameObjects that Fill made just above, so this loop must
			// follow it. Rows sit at y 1, 0.5 and 0, so R00 goes to (-1, 1) and B10 to (1, 0).
			Place(menu, rows[row] + "00", -1f, 1f - row * 0.5f);
			Place(menu, rows[row] + "10", 1f, 1f - row * 0.5f);
		}
	}

	static void Level3()
	{
		GameObject mainCamera = MainCamera();
		Fill(mainCamera.AddComponent<cameraScript>());

		// The host's hit command looks up the collider of the object named "player" and does
		// nothing without it.
		GameObject playerObject = Make("player", typeof(Rigidbody), typeof(BoxCollider));
		PlayerScript player = playerObject.AddComponent<PlayerScript>();
		player.gameCamera = mainCamera.GetComponent<Camera>();
		player.continueCollider = Item("continueText", out player.continueText);
		player.menuCollider = Item("menuRetryText", out player.menuText);
		player.retryCollider = Item("menuRetryText2", out player.retryText);
		GameObject hoverBike = new GameObject("hoverBike");
		hoverBike.AddComponent<HoverBikeScript>();
		player.hoverBike = hoverBike.transform;
		player.menuColor = menuColours;
		// Prefab takes the explosion out of the scene, so only clones made by Instantiate run.
		player.explosion = Prefab("explosion").transform;

		GameObject rigObject = Make("rig", typeof(Rigidbody));
		MovingRigScript rig = rigObject.AddComponent<MovingRigScript>();
		GameObject trainingText = Make("trainingText", typeof(Renderer), typeof(TextMesh));
		rig.trainingTextDisplay = trainingText.renderer;
		rig.trainingTextText = trainingText.GetComponent<TextMesh>();
		rig.trainingTextColor = new Color[11];
		// Eleven colours, one for each phase from 0 to 10. They run from (1, 0, 1) through (1,
		// 0.5, 0.5) at phase 5 to (1, 1, 0).
		for (int phase = 0; phase <= 10; phase++) rig.trainingTextColor[phase] = new Color(1f, phase / 10f, 1f - phase / 10f);
		foreach (FieldInfo field in typeof(MovingRigScript).GetFields())
		{
			// Each public field whose name starts with tile gets its own prefab, named after the
			// field and carrying a KillTile.
			if (field.Name.StartsWith("tile")) field.SetValue(rig, Prefab(field.Name).AddComponent<KillTile>().transform);
		}
		using (Stream stream = typeof(Scenes).Assembly.GetManifestResourceStream("trainingText.txt"))
		{
			// The training text is read from this assembly's embedded resource named
			// trainingText.txt.
			rig.trainingText = new TextAsset(new StreamReader(stream).ReadToEnd());
		}
		Fill(rig);

		player.scoreDisplay = Display("score", "isScore").renderer;
		player.finalScoreDisplay = Display("finalScore", "isFinalScore").renderer;
		player.highScoreDisplay = Display("highScore", "isHighScore").renderer;
		Display("inGameHighScore", "isInGameHighScore");
		Display("lives", "isLives");
		for (int block = 1; block <= 8; block++) Display("healthBlock" + block, "isHealth").healthBlock = block;
		Display("distance", "isDistance");
		Display("finalDistance", "isFinalDistance");
		Display("recordDistanceText", "isRecordDistanceLine");
		Material[] blockMaterials = { new Material("continueBlockFree"), new Material("continueBlockUsed") };
		for (int block = 1; block <= 4; block++)
		{
			ScoreDisplayScript continueBlock = Display("continueBlock" + block, "isContinueBlock");
			continueBlock.healthBlock = block;
			// The free and used materials are shared by all four continue blocks. Each block's
			// renderer goes to the PlayerScript field continueBlockN, looked up by name.
			continueBlock.continueBlockMaterial = blockMaterials;
			typeof(PlayerScript).GetField("continueBlock" + block).SetValue(player, continueBlock.renderer);
		}
		ScoreDisplayScript nextContinue = Display("nextContinue", "isNextContinue");
		player.nextContinueTextRenderer = nextContinue.renderer;
		player.nextContinueTextText = nextContinue.GetComponent<TextMesh>();

		GameObject recordLine = Make("recordLine", typeof(Renderer));
		recordLine.AddComponent<recordLineScript>();
		player.recordLine = recordLine.transform;
		Fill(player);

		Tile1MaterialSwap tile = new GameObject("tile").AddComponent<Tile1MaterialSwap>();
		Fill(tile);
		// lava exists only after Fill, which makes it a GameObject with a Renderer. The flow
		// script is then added to that same object.
		tile.lava.AddComponent<lavaFlowScript>().lavaRoot = tile.lava.transform;

		// At moves an object along x only: ghost to 80, whoosh to 90, button to 120, door to 125
		// and score box to 150.
		At(Make("ghost", typeof(Renderer)), 80f).AddComponent<ghost>();
		WhooshScript whoosh = At(new GameObject("whoosh"), 90f).AddComponent<WhooshScript>();
		Fill(whoosh);

		ButtonScript button = At(Make("button", typeof(BoxCollider)), 120f).AddComponent<ButtonScript>();
		GameObject door = At(Make("door", typeof(Renderer), typeof(BoxCollider)), 125f);
		button.doorTransform = door.transform;
		button.doorCollider = door.GetComponent<BoxCollider>();
		Fill(button);

		At(Make("scoreBox", typeof(BoxCollider)), 150f).AddComponent<scoreBoxScript>().score = 100f;
		Make("fadeToBlack", typeof(Renderer)).AddComponent<fadeToBlackScript>();
		textColor label = Make("label", typeof(Renderer)).AddComponent<textColor>();
		label.red = 0.2f;
		label.green = 0.6f;
		label.blue = 1f;
	}

	/// <summary>
	/// Each scene that has a camera makes it first. Camera.main takes the first Camera in scene
	/// order, so it finds this one.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject mainCamera = Make("Main Camera", typeof(Camera));
		mainCamera.AddComponent<CamAspect>();
		return mainCamera;
	}

	// A menu item: its text's renderer and the collider the pointer hovers.
	static Collider Item(string name, out Renderer text)
	{
		GameObject item = Make(name, typeof(Renderer), typeof(BoxCollider));
		text = item.renderer;
		return item.GetComponent<BoxCollider>();
	}

	/// <summary>
	/// Sets to true the bool field named by kind. A kind that is not a field of ScoreDisplayScript
	/// makes GetField return null, and the call then throws.
	/// </summary>
	static ScoreDisplayScript Display(string name, string kind)
	{
		ScoreDisplayScript display = Make(name, typeof(Renderer), typeof(TextMesh)).AddComponent<ScoreDisplayScript>();
		typeof(ScoreDisplayScript).GetField(kind).SetValue(display, true);
		return display;
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = Make(name, typeof(Renderer));
		Engine.Prefab(prefab);
		return prefab;
	}

	static void Place(MenuScript menu, string swatch, float x, float y)
	{
		((GameObject)typeof(MenuScript).GetField(swatch).GetValue(menu)).transform.position = new Vector3(x, y, 0f);
	}

	static GameObject At(GameObject gameObject, float x)
	{
		gameObject.transform.position = new Vector3(x, 0f, 0f);
		return gameObject;
	}

	/// <summary>
	/// Every object already has a Transform from its constructor. The listed components follow in
	/// order, and GetComponent returns the first match.
	/// </summary>
	static GameObject Make(string name, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		foreach (Type component in components) Add(gameObject, component);
		return gameObject;
	}

	static Component Add(GameObject gameObject, Type component)
	{
		// Asking for a Transform returns the existing one instead of adding a second.
		if (component == typeof(Transform)) return gameObject.transform;
		// AddComponent<T> is called by reflection because the type is known only at run time. It
		// needs a Component type with a parameterless constructor.
		MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(component);
		return (Component)add.Invoke(gameObject, null);
	}

	// Gives every public reference field that is still empty a blank placeholder named after it.
	static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Fields that are already set are kept. Value-type fields such as bools and floats are
			// never null once boxed, so they are always skipped.
			if (field.GetValue(script) != null) continue;
			Type type = field.FieldType;
			// GameObject is checked first because it is not a Component. TextMesh comes before the
			// general Component case, so its placeholder also gets a Renderer. Other components
			// each get a new GameObject named after the field, and fields of any other type stay
			// null.
			if (type == typeof(GameObject)) field.SetValue(script, Make(field.Name, typeof(Renderer)));
			else if (type == typeof(TextMesh)) field.SetValue(script, Make(field.Name, typeof(Renderer), typeof(TextMesh)).GetComponent<TextMesh>());
			else if (typeof(Component).IsAssignableFrom(type)) field.SetValue(script, Add(new GameObject(field.Name), type));
			else if (type == typeof(Material)) field.SetValue(script, new Material(field.Name));
			else if (type == typeof(Texture)) field.SetValue(script, new Texture(field.Name));
		}
	}
}
