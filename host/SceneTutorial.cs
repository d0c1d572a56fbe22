// The host's scene: The tutorial's objects.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class GameScene
{
	// The tutorial area on the island (the tutorial trees' map area): the ranger starts here facing the targets.
	public static readonly Vector3 TutorialSpawn = new Vector3(1600f, 0f, 800f);
	/// <summary>
	/// Thirty units beyond the spawn along z, so the ranger faces it at the start; the bottles,
	/// archery boards and zombies below are all laid out relative to this point.
	/// </summary>
	public static readonly Vector3 TutorialTargets = new Vector3(1600f, 0f, 830f);
	/// <summary>
	/// Thirty units to the side of the spawn along x; the ring of pick-ups below is centred here.
	/// </summary>
	public static readonly Vector3 TutorialTent = new Vector3(1630f, 0f, 800f);
	/// <summary>
	/// The star's NavMeshAgent top speed, in world units a second.
	/// </summary>
	public const float TutorialStarSpeed = 8f;

	// The captions' texts (LanguageChange's inspector arrays), one row a language in PlayerPrefs "LanguageNo" order,
	// one column a speech bubble in StarBurstController's order.
	static readonly string[][] Captions = {
		new[] { "Practice Moving - Follow Stars Use Both Floating joysticks.", "Select the Handgun from the weapons.", "Select the Compound Bow from the weapons.",
			"Shoot the Bottles - aim and press Fire.", "Shoot Arrows at the Targets - hold Fire, release to shoot.", "Follow the Stars to the Tent and collect the Pick Ups.",
			"Follow the Stars back to the Targets for Archery.", "Gas Can - throw it to stop dangerous animals.", "Gun Clips - more bullets for your Handgun.",
			"Medi Kit - restores your health.", "Scroll - a quest to complete for XP.", "Set the aim Sensitivity with the slider.",
			"Double Tap the screen to Fire.", "Tutorial Complete - well done Ranger!", "Shoot Arrows at the Zombies - hold Fire, release to shoot." },
		new[] { "Impara a muoverti - segui le stelle con entrambi i joystick mobili.", "Scegli la pistola tra le armi.", "Scegli l'arco compound tra le armi.",
			"Spara alle bottiglie - mira e premi Fuoco.", "Tira le frecce ai bersagli - tieni premuto Fuoco, rilascia per tirare.", "Segui le stelle fino alla tenda e raccogli gli oggetti.",
			"Segui le stelle fino ai bersagli per il tiro con l'arco.", "Tanica di benzina - lanciala per fermare gli animali pericolosi.", "Caricatori - più proiettili per la tua pistola.",
			"Kit medico - ripristina la tua salute.", "Pergamena - una missione da completare per XP.", "Regola la sensibilità della mira con il cursore.",
			"Tocca due volte lo schermo per sparare.", "Tutorial completato - ben fatto, ranger!", "Tira le frecce agli zombi - tieni premuto Fuoco, rilascia per tirare." },
		new[] { "Entraîne-toi à bouger - suis les étoiles avec les deux joysticks flottants.", "Choisis le pistolet parmi les armes.", "Choisis l'arc à poulies parmi les armes.",
			"Tire sur les bouteilles - vise et appuie sur Feu.", "Tire des flèches sur les cibles - maintiens Feu, relâche pour tirer.", "Suis les étoiles jusqu'à la tente et ramasse les objets.",
			"Suis les étoiles jusqu'aux cibles pour le tir à l'arc.", "Bidon d'essence - lance-le pour arrêter les animaux dangereux.", "Chargeurs - plus de balles pour ton pistolet.",
			"Trousse de soins - rétablit ta santé.", "Parchemin - une quête à accomplir pour de l'XP.", "Règle la sensibilité de la visée avec le curseur.",
			"Touche deux fois l'écran pour tirer.", "Tutoriel terminé - bravo, ranger !", "Tire des flèches sur les zombies - maintiens Feu, relâche pour tirer." },
		new[] { "Bewegen üben - folge den Sternen mit beiden schwebenden Joysticks.", "Wähle die Pistole bei den Waffen.", "Wähle den Compoundbogen bei den Waffen.",
			"Schieß auf die Flaschen - zielen und Feuer drücken.", "Schieß Pfeile auf die Zielscheiben - Feuer halten, loslassen zum Schießen.", "Folge den Sternen zum Zelt und sammle die Gegenstände ein.",
			"Folge den Sternen zurück zu den Zielscheiben zum Bogenschießen.", "Benzinkanister - wirf ihn, um gefährliche Tiere aufzuhalten.", "Magazine - mehr Kugeln für deine Pistole.",
			"Medikit - stellt deine Gesundheit wieder her.", "Schriftrolle - eine Aufgabe, die XP bringt.", "Stelle die Zielempfindlichkeit mit dem Schieberegler ein.",
			"Tippe zweimal auf den Bildschirm, um zu feuern.", "Tutorial abgeschlossen - gut gemacht, Ranger!", "Schieß Pfeile auf die Zombies - Feuer halten, loslassen zum Schießen." },
		new[] { "Practica el movimiento - sigue las estrellas con los dos joysticks flotantes.", "Elige la pistola entre las armas.", "Elige el arco compuesto entre las armas.",
			"Dispara a las botellas - apunta y pulsa Disparar.", "Dispara flechas a las dianas - mantén Disparar, suelta para tirar.", "Sigue las estrellas hasta la tienda y recoge los objetos.",
			"Sigue las estrellas hasta las dianas para el tiro con arco.", "Bidón de gasolina - lánzalo para detener a los animales peligrosos.", "Cargadores - más balas para tu pistola.",
			"Botiquín - recupera tu salud.", "Pergamino - una misión que da XP.", "Ajusta la sensibilidad de la mira con el deslizador.",
			"Toca dos veces la pantalla para disparar.", "Tutorial completado - ¡bien hecho, guardabosques!", "Dispara flechas a los zombis - mantén Disparar, suelta para tirar." },
		new[] { "Pratique os movimentos - siga as estrelas com os dois joysticks flutuantes.", "Escolha a pistola entre as armas.", "Escolha o arco composto entre as armas.",
			"Atire nas garrafas - mire e aperte Atirar.", "Atire flechas nos alvos - segure Atirar, solte para disparar.", "Siga as estrelas até a barraca e pegue os itens.",
			"Siga as estrelas de volta aos alvos para o tiro com arco.", "Galão de gasolina - jogue-o para deter animais perigosos.", "Pentes - mais balas para a sua pistola.",
			"Kit médico - recupera a sua saúde.", "Pergaminho - uma missão que dá XP.", "Ajuste a sensibilidade da mira com o controle deslizante.",
			"Toque duas vezes na tela para atirar.", "Tutorial concluído - muito bem, guarda!", "Atire flechas nos zumbis - segure Atirar, solte para disparar." },
		new[] { "Учитесь двигаться - следуйте за звёздами, используя оба плавающих джойстика.", "Выберите пистолет среди оружия.", "Выберите блочный лук среди оружия.",
			"Стреляйте по бутылкам - прицельтесь и нажмите Огонь.", "Стреляйте из лука по мишеням - держите Огонь, отпустите для выстрела.", "Следуйте за звёздами к палатке и соберите предметы.",
			"Следуйте за звёздами обратно к мишеням для стрельбы из лука.", "Канистра - бросьте её, чтобы остановить опасных животных.", "Обоймы - больше патронов для пистолета.",
			"Аптечка - восстанавливает здоровье.", "Свиток - задание, за которое дают опыт.", "Настройте чувствительность прицела ползунком.",
			"Дважды коснитесь экрана, чтобы стрелять.", "Обучение пройдено - отлично, рейнджер!", "Стреляйте из лука по зомби - держите Огонь, отпустите для выстрела." },
		new[] { "练习移动 - 用两个浮动摇杆跟随星星。", "从武器中选择手枪。", "从武器中选择复合弓。",
			"射击瓶子 - 瞄准后按开火。", "向靶子射箭 - 按住开火，松开射出。", "跟随星星到帐篷，拾取物品。",
			"跟随星星回到靶子练习射箭。", "汽油罐 - 扔出去阻止危险的动物。", "弹夹 - 为手枪补充更多子弹。",
			"医疗包 - 恢复你的生命值。", "卷轴 - 完成任务获得经验。", "用滑块设置瞄准灵敏度。",
			"双击屏幕开火。", "教程完成 - 干得好，护林员！", "向僵尸射箭 - 按住开火，松开射出。" },
		new[] { "移動の練習 - 2つのフローティングジョイスティックで星を追いかけよう。", "武器からハンドガンを選ぼう。", "武器からコンパウンドボウを選ぼう。",
			"ボトルを撃とう - 狙って発射を押そう。", "的に矢を放とう - 発射を長押しし、離して射とう。", "星を追ってテントへ行き、アイテムを拾おう。",
			"星を追って的に戻り、アーチェリーの練習をしよう。", "ガソリン缶 - 投げて危険な動物を止めよう。", "弾倉 - ハンドガンの弾を補充。",
			"救急キット - 体力を回復。", "巻物 - クエストをクリアしてXPを獲得。", "スライダーで照準の感度を設定しよう。",
			"画面をダブルタップして発射。", "チュートリアル完了 - よくやった、レンジャー！", "ゾンビに矢を放とう - 発射を長押しし、離して射とう。" },
	};

	/// <summary>
	/// Lays out the whole tutorial in one pass: it places every tutorial object around the three
	/// points above, parents them under the tutorial parts or their own groups, adds the colliders,
	/// agent and text parts they need, and fills the arrays that the star, the zombies and the
	/// captions read. It runs last in WireByHand, after the other areas are wired.
	/// </summary>
	void WireTutorial()
	{
		StarBurstController star = Get<StarBurstController>();
		MainLoop main = Get<MainLoop>();
		// Most placed groups hang under the tutorial parts object, so deactivating that object
		// deactivates the whole tutorial with it.
		Transform parts = main.TutorialPartsObj.transform;
		// Only the marker's position changes here; its parent stays as it was.
		Get<AIHumanCharacterController>().TutorialSpawnTransform.position = TutorialSpawn;

		// The man of the tutorial is the second ranger, with his own weapons.
		star.OurTutorialManWeaponState = Get<AIRangerCharacterControllerJS>().OurWeaponStateController;

		// The star that leads the ranger.
		star.StarBurstTransform = star.StarBurstObj.transform;
		// The agent is created on the star object itself, so it moves the same transform stored in
		// StarBurstTransform just above.
		star.StarBurstNavMeshAgent = star.StarBurstObj.AddComponent<NavMeshAgent>();
		star.StarBurstNavMeshAgent.speed = TutorialStarSpeed;
		// The shooting and pick-up markers sit exactly on the constants, so the objects placed
		// around them below share their centres.
		star.TargetsShootTransform.position = TutorialTargets;
		star.TentPickUpsTransform.position = TutorialTent;

		// The shooting targets: three bottles on the boxes, each with its smash effect of 25 pieces.
		TutorialPlace(star.AllBoxesObj, parts, TutorialTargets + new Vector3(0f, 0f, 6f));
		// The bottle group sits 1.5 up and 6 beyond the targets point, over the boxes placed just
		// above it.
		TutorialPlace(star.AllBottlesObj, parts, TutorialTargets + new Vector3(0f, 1.5f, 6f));
		// Slot 0 is null so that i runs from 1 to 3, the same index the star's BottleObj,
		// BottleTransform and BottleSmash arrays use. The inner arrays are the star's own arrays,
		// not copies, so writing into pieceTransforms fills Bottle1Transform to Bottle3Transform.
		Rigidbody[][] pieces = { null, star.Bottle1RigidBody, star.Bottle2RigidBody, star.Bottle3RigidBody };
		Transform[][] pieceTransforms = { null, star.Bottle1Transform, star.Bottle2Transform, star.Bottle3Transform };
		for (int i = 1; i < pieces.Length; i++)
		{
			// The bottles stand 2 apart: i = 1, 2, 3 gives x offsets of -2, 0 and 2, so they sit
			// at (1598, 1.5, 836), (1600, 1.5, 836) and (1602, 1.5, 836).
			Vector3 at = TutorialTargets + new Vector3((i - 2) * 2f, 1.5f, 6f);
			// Each bottle joins the bottle group, but TutorialPlace still sets its world position,
			// not a position relative to the group.
			TutorialPlace(star.BottleObj[i], star.AllBottlesObj.transform, at);
			// The box collider gives the bottle a physical shape; it follows the 0.4 by 0.6 by 0.4
			// scale set next.
			star.BottleObj[i].AddComponent<BoxCollider>();
			star.BottleObj[i].transform.localScale = new Vector3(0.4f, 0.6f, 0.4f);
			star.BottleTransform[i] = star.BottleObj[i].transform;
			// SetUp puts the smash effect where its bottle stands.
			star.BottleSmashObj[i].transform.parent = star.AllBottlesObj.transform;
			star.BottleSmashTransform[i] = star.BottleSmashObj[i].transform;
			// Runs over however many rigidbodies the star holds for this bottle, so
			// pieceTransforms[i] must be at least as long as pieces[i] or the write below goes out
			// of range.
			for (int j = 0; j < pieces[i].Length; j++)
			{
				// Once the pieces are under the smash transform, they move with it when the smash
				// effect is placed at its bottle.
				pieces[i][j].transform.parent = star.BottleSmashTransform[i];
				pieceTransforms[i][j] = pieces[i][j].transform;
			}
		}

		// The archery targets, hit by the arrows' tag.
		TutorialPlace(star.AllArcheryObj, parts, TutorialTargets + new Vector3(0f, 0f, 20f));
		// Three boards, 5 apart, in a row 20 beyond the targets point.
		for (int i = 0; i < 3; i++)
		{
			// Fresh objects named ArcheryTarget0 to ArcheryTarget2; none of the star's objects are
			// reused for them.
			GameObject target = new GameObject("ArcheryTarget" + i);
			// The tag must exist in the project's tag list, or Unity throws when it is set.
			target.tag = "ArcheryTarget";
			// The x offsets (i - 1) * 5 give -5, 0 and 5, so the boards centre at (1595, 1.5,
			// 850), (1600, 1.5, 850) and (1605, 1.5, 850).
			TutorialPlace(target, star.AllArcheryObj.transform, TutorialTargets + new Vector3((i - 1) * 5f, 1.5f, 20f));
			// Each board is 2 wide, 2 high and 0.3 deep, so its flat face points along z toward
			// the spawn.
			target.transform.localScale = new Vector3(2f, 2f, 0.3f);
			target.AddComponent<BoxCollider>();
		}

		// The pick-ups at the tent: 3 gas cans, 3 gun clips, 1 medikit, 3 scrolls, in a ring around it.
		GameObject[][] pickUps = { star.PickUpGasObj, star.PickUpGunClipsObj, star.PickUpMediObj, star.PickUpScrollsObj };
		// Like the bottle arrays, these are the star's own arrays, so the writes at the end of the
		// inner loop fill them directly.
		Transform[][] pickUpTransforms = { star.PickUpGasTransform, star.PickUpGunClipsTransform, star.PickUpMediTransform, star.PickUpScrollsTransform };
		// One count for each kind, in the order of pickUps; each star array must hold at least
		// this many objects. The counts add up to 10.
		int[] pickUpCounts = { 3, 3, 1, 3 };
		// A running index over all kinds, so the ring does not restart with each kind.
		int ring = 0;
		for (int kind = 0; kind < pickUps.Length; kind++)
		{
			for (int i = 0; i < pickUpCounts[kind]; i++, ring++)
			{
				// Ten steps of pi / 5 (36 degrees) close the circle: ring 0 is at angle 0, the
				// medikit at ring 6 sits at 216 degrees, and the last scroll at ring 9 sits at 324
				// degrees.
				float angle = ring * Mathf.PI / 5f;
				// Radius 6 around the tent: ring 0 lands at (1630, 0, 806), and the third gun clip
				// at ring 5 lands at (1630, 0, 794).
				TutorialPlace(pickUps[kind][i], parts, TutorialTent + new Vector3(Mathf.Sin(angle) * 6f, 0f, Mathf.Cos(angle) * 6f));
				pickUpTransforms[kind][i] = pickUps[kind][i].transform;
			}
		}

		// The zombies of the zombie modes' archery stage, shown at the tenth pick-up; their colliders tagged for the arrows.
		TutorialZombies zombies = Get<TutorialZombies>();
		// The zombies' own object joins the tutorial parts, so it follows that object's active
		// state.
		zombies.transform.parent = parts;
		// The zombie group shares the archery group's point, 20 beyond the targets.
		TutorialPlace(zombies.AllZombieObj, zombies.transform, TutorialTargets + new Vector3(0f, 0f, 20f));
		// While the group is inactive, none of its zombies or their colliders can be hit.
		zombies.AllZombieObj.SetActive(false);
		// Parallel arrays: index i pairs zombie i's Animation with its collider object.
		Animation[] zombieAnimations = { zombies.Zombie1Animation, zombies.Zombie2Animation, zombies.Zombie3Animation };
		GameObject[] zombieCols = { zombies.Zombie1ColObj, zombies.Zombie2ColObj, zombies.Zombie3ColObj };
		for (int i = 0; i < zombieAnimations.Length; i++)
		{
			// Each zombie stands where archery board i stands, at x offsets of -5, 0 and 5, but at
			// ground level.
			TutorialPlace(zombieAnimations[i].gameObject, zombies.AllZombieObj.transform, TutorialTargets + new Vector3((i - 1) * 5f, 0f, 20f));
			// This is the same 2 seconds the zombie slots give Zomb_Die3 in WireZombies; the
			// Animation must hold a clip by that name.
			zombieAnimations[i]["Zomb_Die3"].length = 2f;
			// The collider object hangs under the zombie's animated object, 1 unit up, so it moves
			// with the zombie.
			TutorialPlace(zombieCols[i], zombieAnimations[i].transform, TutorialTargets + new Vector3((i - 1) * 5f, 1f, 20f));
			// The tags run from Zombie1 to Zombie3, one above the loop index, and each must exist
			// in the tag list.
			zombieCols[i].tag = "Zombie" + (i + 1);
			zombieCols[i].transform.localScale = new Vector3(1f, 2f, 1f);
			zombieCols[i].AddComponent<BoxCollider>();
		}

		// The speech bubbles: each a caption that LanguageChange fills in the chosen language and TypeWritterTextEffect types out.
		GameObject[] speeches = { star.SpeechMovingObj, star.SpeechSelectHandGunObj, star.SpeechSelectCompoundBowObj, star.SpeechShootBottlesObj,
			star.SpeechShootArrowsObj, star.SpeechPickUpsObj, star.SpeechArcheryObj, star.SpeechGasObj, star.SpeechGunClipsObj, star.SpeechMediKitsObj,
			star.SpeechScrollsObj, star.SpeechSensitivityObj, star.SpeechDoubleTapObj, star.SpeechCompleteObj, star.SpeechZombieObj };
		LanguageChange captions = Get<LanguageChange>();
		// A fresh array replaces whatever CaptionText held, one Text for each bubble, so caption i
		// belongs to speech bubble i.
		captions.CaptionText = new Text[speeches.Length];
		// Sets Caption0String to Caption8String by name, row l into field l, which ties the row
		// order of Captions to LanguageChange's numbering of languages. GetField returns null for
		// a missing field and SetValue on that null then throws, so Captions must not have more
		// rows than there are such fields.
		for (int l = 0; l < Captions.Length; l++) typeof(LanguageChange).GetField("Caption" + l + "String").SetValue(captions, Captions[l]);
		for (int i = 0; i < speeches.Length; i++)
		{
			// The bubbles go under the tutorial GUI object, not under the tutorial parts.
			speeches[i].transform.parent = main.TutorialNGUIObj.transform;
			speeches[i].SetActive(false);
			// This is the Text that LanguageChange.UpdateMe(i) writes caption i into.
			captions.CaptionText[i] = speeches[i].AddComponent<Text>();
			TypeWritterTextEffect typer = speeches[i].AddComponent<TypeWritterTextEffect>();
			typer.TextOuput = captions.CaptionText[i];
			// Each bubble gets its own AudioSource for the typing sound.
			typer.TypeSound = speeches[i].AddComponent<AudioSource>();
			typer.MustUpadate = true;
			typer.GameControlUpadate = true;
			// The typer's caption number is its bubble's index, the same index used for
			// CaptionText and for the columns of Captions.
			typer.MustUpdateNo = i;
			typer.LanguageGameChange = Get<GameControlScripts>();
		}
	}

	/// <summary>
	/// Puts obj under parent and moves it to a world position. Setting the parent keeps the world
	/// position and the position setter works in world space, so obj ends at the given world point
	/// whatever the parent's transform; its local position becomes whatever offset from the parent
	/// that leaves.
	/// </summary>
	static void TutorialPlace(GameObject obj, Transform parent, Vector3 position)
	{
		obj.transform.parent = parent;
		obj.transform.position = position;
	}
}
