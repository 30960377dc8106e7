/*
 * Each Build method first calls Services for the objects every scene shares, then creates the
 * scene's objects through Make and its wrappers and fills the scripts' fields by hand. All of it
 * runs inside Engine.Load with Engine.building set, so no Awake or OnEnable runs until the whole
 * scene exists, and then they run in creation order. Objects deactivated here stay asleep until
 * shown. BuildGameHelp reuses BuildMainGame whole and adds the tutorial's objects on top.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Lays out in code, with Unity's API, the objects each scene's scripts need, as the scene files
/// would: "menu", "MainGame" and "gameHelp". Buttons call the handlers a scene would wire, and
/// art and sound are blank, named placeholders.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent, or world
	/// values with a null parent; listing RectTransform among the types makes the object's
	/// transform a RectTransform.
	/// </summary>
	static GameObject Make(string name,Transform parent,float x,float y,float z,params Type[] types){
		GameObject go=new GameObject(name,types);
		go.transform.parent=parent;
		go.transform.localPosition=new Vector3(x,y,z);
		return go;
	}

	/// <summary>
	/// Shorthand for an object holding one component of type T, placed at the parent's origin
	/// unless a position is given.
	/// </summary>
	static T Add<T>(string name,Transform parent,float x=0,float y=0,float z=0) where T:Component{
		return Make(name,parent,x,y,z,typeof(T)).GetComponent<T>();
	}

	static Sprite Art(string name){
		Sprite sprite=Sprite.Create(new Texture2D(1,1),new Rect(0,0,1,1),Vector2.zero);
		sprite.name=name;
		return sprite;
	}

	/// <summary>
	/// Clip i is named name+i and lasts 44100 samples at 44100 Hz, one second; Sounds("button",2)
	/// gives button0 and button1.
	/// </summary>
	static AudioClip[] Sounds(string name,int count){
		AudioClip[] clips=new AudioClip[count];
		for (int i = 0; i < count; i++) {
			clips[i]=AudioClip.Create(name+i,44100,1,44100,false);
		}
		return clips;
	}

	/// <summary>
	/// The listener is added here, so Engine.Click on the button runs onClick at once.
	/// </summary>
	static Button Btn(string name,Transform parent,UnityAction onClick){
		Button button=Make(name,parent,0,0,0,typeof(RectTransform),typeof(Image),typeof(Button)).GetComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static Text Label(string name,Transform parent){
		return Make(name,parent,0,0,0,typeof(RectTransform),typeof(Text)).GetComponent<Text>();
	}

	// A page's buttons pop in and jelly-loop when it opens.
	static Button PageBtn(string name,PageAnimationBase page,UnityAction onClick){
		Button button=Btn(name,page.transform,onClick);
		button.gameObject.AddComponent<JellyScaleLoop>();
		// Rebuilt on each call, so after a page's last PageBtn, btns holds every Button under it;
		// the search skips inactive children, so buttons must be active when added.
		page.btns=Array.ConvertAll(page.GetComponentsInChildren<Button>(),b=>b.gameObject);
		return button;
	}

	/// <summary>
	/// Made first in every scene, so these objects come first in Load's wake pass; this camera is
	/// the one Camera.main finds for every pointer ray.
	/// </summary>
	static void Services(){
		Make("Main Camera",null,0,0,-10,typeof(Camera));
		Make("EventSystem",null,0,0,0,typeof(EventSystem));
		Make("Showblackbg",null,0,0,0,typeof(Image),typeof(Showblackbg));
		RPlayer player=Add<RPlayer>("RPlayer",null);
		AudioSource[] sources=new AudioSource[6];
		for (int i = 0; i < sources.Length; i++) {
			sources[i]=Add<AudioSource>("Source"+(i+1),player.transform);
		}
		player.MUSICSOURCE=sources[0];
		player.SOUNDSOURCE=sources[1];
		player.SOURCE3=sources[2];
		player.SOURCE4=sources[3];
		player.SOURCE5=sources[4];
		player.SOURCE6=sources[5];
		player.bg_music_clip=Sounds("music",1)[0];
		player.soundclips=Sounds("button",2);
		player.source3clips=Sounds("effect",3);
		player.source4clips=Sounds("customer",8);
		player.source6clips=Sounds("slide",2);
		Add<SoundManager>("SoundManager",null);
		Loading loading=Add<Loading>("Loading",null);
		loading.loadingScreen=Make("LoadingScreen",loading.transform,0,0,0,typeof(Image));
		loading.loadingScreen.SetActive(false);
		Add<BackNavController>("BackNavController",null);
		Add<GirlGameConfigs>("GirlGameConfigs",null).skus=new string[]{"coins_small","coins_big","remove_ads"};
		Add<BribeviaMoreGames>("BribeviaMoreGames",null);
	}

	public static void BuildMenu(){
		Services();
		Menu menu=Make("Menu",null,0,0,0,typeof(Animator),typeof(Menu)).GetComponent<Menu>();
		menu.bg=Make("bg",null,0,0,1,typeof(SpriteRenderer));
		menu.titles=new GameObject[3];
		menu.pets=new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Titles run in a row at y 3 and pets at y 0, both at x -3, 0 and 3.
			menu.titles[i]=Make("title"+i,menu.transform,-3+3*i,3,0,typeof(SpriteRenderer));
			menu.pets[i]=Make("pet"+i,menu.transform,-3+3*i,0,0,typeof(SpriteRenderer));
		}
		SettingsPage settings=Add<SettingsPage>("SettingsPage",null);
		settings.onSTexture=Art("soundOn");
		settings.offSTexture=Art("soundOff");
		settings.onMTexture=Art("musicOn");
		settings.offMTexure=Art("musicOff");
		settings.musicBtnImage=PageBtn("musicBtn",settings,settings.OnOffMusic).GetComponent<Image>();
		settings.soundBtnImage=PageBtn("soundBtn",settings,settings.OnOffSound).GetComponent<Image>();
		PageBtn("homeBtn",settings,settings.GoHome);
		PageBtn("helpBtn",settings,settings.showHelp);
		PageBtn("settingsClose",settings,settings.CloseMe);
		menu.playBtn=Btn("playBtn",menu.transform,menu.PlayGame).gameObject;
		menu.settingsBtn=Btn("settingsBtn",menu.transform,settings.ShowMe).gameObject;
		// A lambda, because ShowMgOF takes an argument that a UnityAction can't pass.
		Btn("moreGamesBtn",menu.transform,()=>menu.ShowMgOF(0));
		DailyBonus_BM bonus=Add<DailyBonus_BM>("DailyBonus",null);
		bonus.rewardTxt=Label("rewardTxt",bonus.transform);
		Btn("bonusClose",bonus.transform,bonus.CloseIt);
	}

	public static void BuildMainGame(){
		Services();
		Transform hud=Make("InGameCanvas",null,0,0,0,typeof(RectTransform)).transform;
		PausePop pause=Add<PausePop>("PausePop",hud);
		pause.ignoreTimeScale=true;
		PageBtn("resumeBtn",pause,pause.ResumeGame);
		PageBtn("retryBtn",pause,pause.Retry);
		PageBtn("homeBtn",pause,pause.GoHome);
		PageBtn("moreGamesBtn",pause,pause.ShowMoregames);
		StorePage store=Add<StorePage>("StorePage",hud);
		store.ignoreTimeScale=true;
		store.texts=new Text[3];
		for (int i = 0; i < store.texts.Length; i++) {
			// A copy per pass: otherwise the lambdas would share i and all buy item 3 once the
			// loop ends.
			int item=i;
			store.texts[i]=Label("buyTxt"+i,PageBtn("buyBtn"+i,store,()=>store.BuyItem(item)).transform);
		}
		PageBtn("storeClose",store,store.CloseMe);
		BuySlotPop buySlot=Add<BuySlotPop>("BuySlotPop",hud);
		Btn("buySlotBtn",buySlot.transform,buySlot.BuySlot);
		Btn("buySlotClose",buySlot.transform,buySlot.CloseIt);
		TaskBuyInfo info=Make("TaskBuyInfo",null,0,0,-8,typeof(SpriteRenderer),typeof(TaskBuyInfo)).GetComponent<TaskBuyInfo>();
		info.myRender=info.GetComponent<SpriteRenderer>();
		info.priceTxt=Add<TextMesh>("priceTxt",info.transform);
		Btn("taskBuyClose",info.transform,info.CloseIt);

		UIControls ui=Add<UIControls>("UIControls",null);
		ui.InGameCanvas=hud.gameObject;
		ui.openImage=Add<Image>("OpenWipe",hud);
		ui.timeTxt=Label("timeTxt",hud);
		ui.scoreTxt=Label("scoreTxt",hud);
		ui.levelNoTxt=Label("levelNoTxt",hud);
		ui.levelNoTxt2=Label("dayTxt",Make("DayBanner",hud,0,0,0).transform);
		Btn("pauseBtn",hud,ui.PauseGame);
		Btn("storeBtn",hud,store.EnableMe);
		// Made active, then hidden below while building, so no OnEnable runs now; LevelComplete's
		// OnEnable fills in the totals each time the pop-up is shown.
		ui.levelComplete=Make("LevelComplete",hud,0,0,0,typeof(LevelComplete));
		ui.levelComplete.GetComponent<LevelComplete>().totalsTxt=Label("totalsTxt",ui.levelComplete.transform);
		Btn("Retry",ui.levelComplete.transform,ui.Retry).gameObject.AddComponent<BtnsAnim>();
		Btn("Home",ui.levelComplete.transform,ui.GoHome).gameObject.AddComponent<BtnsAnim>();
		ui.levelComplete.SetActive(false);
		ui.levelFialPop=Make("LevelFail",hud,0,0,0);
		Btn("failRetry",ui.levelFialPop.transform,ui.Retry);
		Btn("failHome",ui.levelFialPop.transform,ui.GoHome);
		ui.levelFialPop.SetActive(false);
		Add<MyTimer>("MyTimer",null).timeTxt=ui.timeTxt;

		// Four order slots (child 0 the slot's sprite, child 1 its buy button) and two delivery slots.
		CustomerGenerator generator=Add<CustomerGenerator>("CustomerGenerator",null);
		generator.customerSlots=new Transform[4];
		for (int i = 0; i < generator.customerSlots.Length; i++) {
			// Each pass gets its own copy of i, so each buy button opens its own slot, 0 to 3, at
			// x -6, -2, 2 and 6.
			int slot=i;
			generator.customerSlots[i]=Make("Slot"+i,generator.transform,-6+4*i,2,0).transform;
			// The slot image is made first so that it is child 0 and the buy button child 1; the
			// button sits at z -0.5, in front of the image.
			Make("SlotImg",generator.customerSlots[i],0,0,0.5f,typeof(SpriteRenderer));
			Button buy=Make("BuySlot",generator.customerSlots[i],0,0,-0.5f,typeof(SpriteRenderer),typeof(BoxCollider),typeof(Button),typeof(mouseDownEffect)).GetComponent<Button>();
			buy.onClick.AddListener(()=>buySlot.ShowSlotBuy(slot));
		}
		generator.deleverySlots=new List<Transform>{Make("Delivery0",generator.transform,-3,5,0).transform,Make("Delivery1",generator.transform,3,5,0).transform};

		// Two treatment stations and the playroom, where ready pets are delivered.
		Sprite finish=Art("ready");
		for (int i = 0; i < 3; i++) {
			// Stations sit at x -5 and 0 and the playroom at 5, all at y -3; with a 3 by 2 box, a
			// drop at (1, -3.5) lands on Station1, since |1| <= 1.5 and |-0.5| <= 1.
			TaskController station=Make(i<2?"Station"+i:"playroom",null,-5+5*i,-3,0,typeof(SpriteRenderer),typeof(BoxCollider),typeof(TaskController)).GetComponent<TaskController>();
			station.GetComponent<BoxCollider>().size=new Vector3(3,2,1);
			// All three share one sprite: PetController compares its task image with
			// TaskController.instance.finishImg, and instance is whichever station woke last, so
			// each station must hold the same object.
			station.finishImg=finish;
			station.taskIndex=i;
			station.isFinal=i==2;
		}

		InteractiveTaskController mini=Add<InteractiveTaskController>("MiniGame",null,0,0,-5);
		mini.bar=Add<MeshRenderer>("Bar",mini.transform,0,2);
		mini.allInteractiveTasks=new InteractiveTask[2];
		for (int i = 0; i < mini.allInteractiveTasks.Length; i++) {
			mini.allInteractiveTasks[i]=Add<InteractiveTask>("Task"+i,mini.transform);
			// The germ's type follows the task index: Task0 is normal and Task1 is sideInfection.
			Make("Germ"+i,mini.allInteractiveTasks[i].transform,0,0,-1,typeof(BoxCollider),typeof(DeseaseType)).GetComponent<DeseaseType>().myType=(DeseaseType.ThisType)i;
			mini.allInteractiveTasks[i].gameObject.SetActive(false);
		}
		mini.miniPet=Add<MiniGamePet>("MiniPet",mini.transform,2,0);
		mini.miniPet.petTypes=new GameObject[3];
		for (int i = 0; i < mini.miniPet.petTypes.Length; i++) {
			mini.miniPet.petTypes[i]=Make("MiniPetType"+i,mini.miniPet.transform,0,0,0);
			Make("idle",mini.miniPet.petTypes[i].transform,0,0,0);
			Make("itching",mini.miniPet.petTypes[i].transform,0,0,0);
			mini.miniPet.petTypes[i].SetActive(false);
		}

		// The pooled prefabs, inactive until taken from the pool.
		PoolingSystem pool=Add<PoolingSystem>("PoolingSystem",null);
		Customer customer=Add<Customer>("Customer",pool.transform);
		customer.types=new GameObject[8];
		PetController pet=Make("Pet",pool.transform,0,0,0,typeof(BoxCollider),typeof(PetController)).GetComponent<PetController>();
		pet.GetComponent<BoxCollider>().size=new Vector3(1.5f,1.5f,1);
		// Sized to the mini-game's pet types, so a petType that SetPetType picks also fits the
		// mini pet's array.
		pet.petTypes=new GameObject[mini.miniPet.petTypes.Length];
		for (int i = 0; i < customer.types.Length; i++) {
			customer.types[i]=Make("CustomerType"+i,customer.transform,0,0,0,typeof(SpriteRenderer));
			if(i<pet.petTypes.Length)
				pet.petTypes[i]=Make("PetType"+i,pet.transform,0,0,0,typeof(SpriteRenderer));
		}
		// The task badge sits up and to the right of the pet, at z -0.1, just in front of it.
		pet.myTskImage=Add<SpriteRenderer>("TaskImg",pet.transform,0.6f,0.6f,-0.1f);
		pet.taskImg=Art("needsCare");
		CoinsCountAnim amount=Make("CoinsAmnt",pool.transform,0,0,-2,typeof(MeshRenderer),typeof(TextMesh),typeof(CoinsCountAnim)).GetComponent<CoinsCountAnim>();
		amount.amountTxt=amount.GetComponent<TextMesh>();
		// InstantiateAPS finds a prefab by name, so "Customer", "Pet", "Coins" and "CoinsAmnt" are
		// the names callers ask for.
		pool.prefabs=new GameObject[]{customer.gameObject,pet.gameObject,Make("Coins",pool.transform,0,0,-2,typeof(SpriteRenderer),typeof(AddCoinsAnimation)),amount.gameObject};
		// Templates stay inactive; a clone copies that state, and InstantiateAPS then activates
		// it, which runs its OnEnable.
		foreach (GameObject prefab in pool.prefabs) {
			prefab.SetActive(false);
		}
		Add<EffectsController>("EffectsController",null);
	}

	public static void BuildGameHelp(){
		BuildMainGame();
		GameHelp help=Add<GameHelp>("GameHelp",null);
		// At z 2, behind everything else, with a 30 by 20 box, so a press that hits nothing nearer
		// lands on the patch.
		help.patch=Make("Patch",null,0,0,2,typeof(SpriteRenderer),typeof(BoxCollider));
		help.patch.GetComponent<BoxCollider>().size=new Vector3(30,20,1);
		help.arrow=Make("Arrow",null,0,0,-1,typeof(TextMesh));
		help.arrow.GetComponent<TextMesh>().text="Drag the pet to a station";
		help.CoinsAlert=Make("CoinsAlert",null,0,0,-8,typeof(SpriteRenderer));
		Make("OkBtn",help.CoinsAlert.transform,0,-1,0,typeof(BoxCollider));
		help.taskPos=Make("taskPos",null,-5,-1.5f,0).transform;
		help.EndPos=Make("EndPos",null,5,-1.5f,0).transform;
	}
}
