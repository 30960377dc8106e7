/*
 * Drives the day scene through the Play and Engine helpers: each test loads a scene, sometimes
 * with a preset value, advances simulated time with Engine.Run, and acts through Engine.Drag and
 * Engine.Click. It then asserts on scene objects, on static state such as
 * CustomerGenerator.customerTrack and the LevelComplete counters, and on PlayerPrefs. Pets are
 * found by raycasting at fixed x positions, so tests rely on where each slot puts its customer's
 * pet. Some tests set generator fields or static counters by hand to reach a case without playing
 * it out.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DayTests
{
	/// <summary>
	/// This is read through the property on every use rather than cached, so each access sees
	/// whatever CustomerGenerator.Instance is at that moment, including after a scene reload.
	/// </summary>
	static CustomerGenerator generator { get { return CustomerGenerator.Instance; } }

	/// <summary>
	/// Casts along +z from z = -10 at height 0.8 and takes the first hit's PetController. An empty
	/// hit list throws, so the method must only be called where a pet stands: x = -6 for slot 0's
	/// pet and x = -2 for slot 1's.
	/// </summary>
	static PetController PetAt(float x)
	{
		return Physics.RaycastAll(new Ray(new Vector3(x, 0.8f, -10), Vector3.forward))[0].collider.GetComponent<PetController>();
	}

	static void Treat(PetController pet, string station)
	{
		Engine.Drag(pet.gameObject, Play.Find(station));
		// The germ to click is named after the station's taskIndex; for example, taskIndex 1 gives
		// Germ1.
		string germ = "Germ" + Play.Get<TaskController>(station).taskIndex;
		// This clicks until the mini-game closes. If the drag did not open it, no click is made at
		// all.
		while (Play.Find("MiniGame").activeSelf)
			Engine.Click(Play.Find(germ));
	}

	[Fact]
	public void HudShowsTheDayTheWipeAndTheCountdown()
	{
		// Day 3 shows a 00:01:30 countdown. The later runs check that the banner is full size by
		// about 1.2 s, has shrunk away with the wipe opening by 3.2 s, and that the wipe is hidden
		// by 4.2 s.
		Play.Load("MainGame", "DaysFinished", 3);
		Engine.Run(0.1f);
		Assert.Equal("3", Play.Get<Text>("levelNoTxt").text);
		Assert.Equal("Day 3", Play.Get<Text>("dayTxt").text);
		Assert.Equal("00:01:30", Play.Get<Text>("timeTxt").text);
		Engine.Run(1.1f);
		Assert.Equal(Vector3.one, Play.Find("DayBanner").transform.localScale);
		Assert.Equal(1, Play.Get<Image>("OpenWipe").fillAmount);
		Engine.Run(2);
		Assert.Equal(Vector3.zero, Play.Find("DayBanner").transform.localScale);
		Assert.True(Play.Get<Image>("OpenWipe").fillAmount < 1);
		Engine.Run(1);
		Assert.False(Play.Find("OpenWipe").activeSelf);
		// After about 10.2 s of play, the countdown has dropped by ten seconds.
		Engine.Run(6);
		Assert.Equal("00:01:20", Play.Get<Text>("timeTxt").text);

		// Day 100 starts from 00:03:00, instead of day 3's 00:01:30.
		Play.Load("MainGame", "DaysFinished", 100);
		Engine.Run(0.1f);
		Assert.Equal("00:03:00", Play.Get<Text>("timeTxt").text);
	}

	[Fact]
	public void CustomersFillFreeUnlockedSlotsWithTheirPets()
	{
		Play.Load("MainGame");
		// 3.5 s is enough for the first customer to reach slot 0 and leave its pet at x = -6.
		Engine.Run(3.5f);
		Customer first = generator.customerLine[0].GetComponent<Customer>();
		Assert.Equal(generator.customerSlots[0].position, first.transform.position);
		Assert.True(first.types[first.customerId].activeSelf);
		PetController pet = PetAt(-6);
		Assert.Same(first, pet.myCustomer);
		Assert.True(pet.myTskImage.gameObject.activeSelf && !pet.isLocked());
		// Three seconds later, the customer has walked more than 19 units right of its slot.
		Engine.Run(3);
		Assert.True(first.transform.position.x > generator.customerSlots[0].position.x + 19);

		// By default only two slots are open, so the line holds two customers, and their ids in
		// customerTrack differ.
		Engine.Run(20);
		Assert.Equal(2, generator.customerLine.Length);
		Assert.NotNull(generator.customerLine[1]);
		Assert.Equal(2, CustomerGenerator.customerTrack.Count);
		Assert.NotEqual(CustomerGenerator.customerTrack[0], CustomerGenerator.customerTrack[1]);
	}

	[Fact]
	public void CareOpensTheMiniGameAndTreatingReadiesThePet()
	{
		Play.Load("MainGame");
		Engine.Run(3.5f);
		PetController pet = PetAt(-6);
		TaskController station = Play.Get<TaskController>("Station1");
		Engine.Drag(pet.gameObject, station.gameObject);
		Assert.True(pet.isLocked() && station.isFilled && pet.lastTask == station);
		// Dropping the pet on a station frees its customer's place in the line.
		Assert.Null(generator.customerLine[0]);
		Assert.False(pet.myTskImage.gameObject.activeSelf);
		Assert.True(Play.Find("Task1").activeSelf && !Play.Find("Task0").activeSelf);
		GameObject miniPet = Play.Find("MiniPetType" + pet.petType);
		Assert.True(miniPet.activeSelf && miniPet.transform.GetChild(0).gameObject.activeSelf);

		// Each germ click adds 0.2 to the bar's progress, compared to three decimals. The fifth
		// click therefore completes the treatment and closes the mini-game.
		Engine.Click(Play.Find("Germ1"));
		Assert.Equal(0.2f, InteractiveTaskController.Instance.bar.material.GetFloat("_Progress"), 3);
		Assert.True(miniPet.transform.GetChild(1).gameObject.activeSelf);
		for (int i = 0; i < 4; i++)
			Engine.Click(Play.Find("Germ1"));
		Assert.False(Play.Find("MiniGame").activeSelf);
		Assert.Same(station.finishImg, pet.myTskImage.sprite);
		Assert.True(pet.myTskImage.gameObject.activeSelf && !pet.isLocked() && !station.isFilled);

		Engine.Run(10);
		// A new pet on the same station starts again from germ strength 5 and zero progress.
		Engine.Drag(PetAt(-6).gameObject, station.gameObject);
		Assert.Equal(5, Play.Get<DeseaseType>("Germ1").myStrength);
		Assert.Equal(0, InteractiveTaskController.Instance.bar.material.GetFloat("_Progress"));
	}

	[Fact]
	public void PetGoesBackFromATakenStationOrThePlayroomBeforeItIsReady()
	{
		Play.Load("MainGame");
		// After 14 s, pets stand at x = -6 and x = -2. The first is put on Station0 so that the
		// station is taken.
		Engine.Run(14);
		PetController second = PetAt(-2);
		Vector3 home = second.transform.position;
		Engine.Drag(PetAt(-6).gameObject, Play.Find("Station0"));
		// Both drops are refused: first onto the occupied station, then onto the playroom before
		// treatment. Each time the pet stays unlocked with no task and is back within 0.01 of its
		// place after 1.5 s.
		foreach (string station in new[] { "Station0", "playroom" }) {
			Engine.Drag(second.gameObject, Play.Find(station));
			Assert.False(second.isLocked());
			Assert.Null(second.lastTask);
			Engine.Run(1.5f);
			Assert.True((second.transform.position - home).magnitude < 0.01f);
		}
		Assert.NotNull(generator.customerLine[1]);
	}

	[Fact]
	public void DeliveryPaysByEmotionAndTheCustomerLeaves()
	{
		Play.Load("MainGame");
		Engine.Run(3.5f);
		PetController pet = PetAt(-6);
		Treat(pet, "Station0");
		Customer customer = pet.myCustomer;
		Engine.Drag(pet.gameObject, Play.Find("playroom"));
		Assert.True(pet.isLocked() && Play.Get<TaskController>("playroom").isFilled);
		Assert.Same(customer.gameObject, generator.DeliveryQue[0]);
		// Play.Output collects what is printed during the three seconds, and the payment's sound
		// line is looked for there.
		string sounds = Play.Output(() => Engine.Run(3));
		Assert.Contains("[sound] effect1", sounds);
		// A happy pet pays 30 coins. The amount reaches PlayerPrefs, the score text, the day
		// totals and the coin animation.
		Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("30", Play.Get<Text>("scoreTxt").text);
		Assert.Equal(new[] { 1, 1, 30 }, new[] { LevelComplete.totalPets, LevelComplete.TotalHappies, LevelComplete.coinsGain });
		Assert.False(pet.gameObject.activeSelf);
		Assert.Equal("+30", Play.Get<TextMesh>("CoinsAmnt").text);
		Assert.Equal(30, Play.Get<AddCoinsAnimation>("Coins").amount);
		// A further 1.5 s hides the customer and the coin effects, and frees the delivery place,
		// the playroom and the customer's id.
		Engine.Run(1.5f);
		Assert.False(customer.gameObject.activeSelf || Play.Find("Coins").activeSelf || Play.Find("CoinsAmnt").activeSelf);
		Assert.Null(generator.DeliveryQue[0]);
		Assert.False(Play.Get<TaskController>("playroom").isFilled);
		Assert.DoesNotContain(customer.customerId, CustomerGenerator.customerTrack);
	}

	[Fact]
	public void AnUnhappyPetPaysLessAndItsCustomerWaitsForAFreeDeliverySlot()
	{
		Play.Load("MainGame");
		// Waiting 43.5 s leaves the first pet at emotion 3. That pays only 5 coins and does not
		// count as happy.
		Engine.Run(43.5f);
		PetController pet = PetAt(-6);
		Assert.Equal(3, pet.Emotion);
		Treat(pet, "Station0");
		// Filling both delivery places with another object makes the customer wait. No coins
		// arrive after 4 s; payment follows once place 1 is cleared.
		generator.DeliveryQue[0] = generator.DeliveryQue[1] = Play.Find("Delivery0");
		Engine.Drag(pet.gameObject, Play.Find("playroom"));
		Engine.Run(4);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		generator.DeliveryQue[1] = null;
		Engine.Run(4);
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(new[] { 1, 0, 5 }, new[] { LevelComplete.totalPets, LevelComplete.TotalHappies, LevelComplete.coinsGain });
	}

	[Fact]
	public void BuyingASlotUnlocksItForGood()
	{
		Play.Load("MainGame");
		// The buy popup pauses the game with timeScale 0, and closing it restores 1.
		Engine.Click(Play.Find("BuySlot"));
		Assert.True(Play.Find("BuySlotPop").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Engine.Click(Play.Find("buySlotClose"));
		Assert.Equal(1, Time.timeScale);
		Engine.Click(Play.Find("BuySlot"));
		// SlotNum 2 is the third slot. Buying it sets its mark in SlotLockStatus, makes its sprite
		// opaque and hides its lock, and the popup hides within 0.4 s.
		Assert.Equal(2, BuySlotPop.SlotNum);
		Engine.Click(Play.Find("buySlotBtn"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("1,1,1,0", PlayerPrefs.GetString("SlotLockStatus"));
		Assert.Equal(1, generator.customerSlots[2].GetChild(0).GetComponent<SpriteRenderer>().color.a);
		Assert.False(generator.customerSlots[2].GetChild(1).gameObject.activeSelf);
		Engine.Run(0.4f);
		Assert.False(Play.Find("BuySlotPop").activeSelf);

		// Reloading keeps the purchase, giving three slots, while Slot3 stays half transparent as
		// still locked.
		Engine.Load("MainGame");
		Assert.Equal(3, generator.customerSlots.Length);
		Assert.Equal(0.5f, Play.Find("Slot3").transform.GetChild(0).GetComponent<SpriteRenderer>().color.a);

		// The last slot bought before the third; waiting customers keep their slots.
		Play.Load("MainGame");
		Engine.Click(Play.Find("Slot3").transform.GetChild(1).gameObject);
		Engine.Click(Play.Find("buySlotBtn"));
		Assert.Same(Play.Find("Slot3").transform, generator.customerSlots[2]);
		Assert.True(Play.Find("Slot2").transform.GetChild(1).gameObject.activeSelf);
		Engine.Run(24);
		// Buying Slot2 after Slot3 inserts a slot ahead of it. The customer at line index 2 moves
		// to index 3 with myOrderIndex 3, and DeliveryQue still points at the same object as line
		// index 0.
		GameObject inSlot3 = generator.customerLine[2];
		generator.DeliveryQue[0] = generator.customerLine[0];
		Engine.Click(Play.Find("Slot2").transform.GetChild(1).gameObject);
		Engine.Click(Play.Find("buySlotBtn"));
		Assert.Equal("1,1,1,1", PlayerPrefs.GetString("SlotLockStatus"));
		Assert.Null(generator.customerLine[2]);
		Assert.Same(inSlot3, generator.customerLine[3]);
		Assert.Equal(3, inSlot3.GetComponent<Customer>().myOrderIndex);
		Assert.Same(generator.customerLine[0], generator.DeliveryQue[0]);
	}

	[Fact]
	public void TaskBuyInfoShowsItsPriceAndPauses()
	{
		Play.Load("MainGame");
		Sprite task = Play.Get<TaskController>("playroom").finishImg;
		// Showing the info pauses the game until its close button is clicked. After that it hides
		// within 0.4 s.
		TaskBuyInfo.Instance.ShowIt(task, 300);
		Assert.Same(task, Play.Get<SpriteRenderer>("TaskBuyInfo").sprite);
		Assert.Equal("300", Play.Get<TextMesh>("priceTxt").text);
		Assert.Equal(0, Time.timeScale);
		Engine.Click(Play.Find("taskBuyClose"));
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.4f);
		Assert.False(Play.Find("TaskBuyInfo").activeSelf);
	}

	[Fact]
	public void TimeUpFailsADayWithoutADelivery()
	{
		Play.Load("MainGame");
		// With no delivery, the 56 s day ends in LevelFail. A later ShowLevelComplete call neither
		// opens LevelComplete nor counts the day, so DaysFinished stays 1.
		Engine.Run(56);
		Assert.True(Play.Find("LevelFail").activeSelf);
		Assert.False(Play.Find("LevelComplete").activeSelf);
		UIControls.Instance.ShowLevelComplete();
		Engine.Run(3.1f);
		Assert.False(Play.Find("LevelComplete").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("DaysFinished"));
		// failRetry replays day 1, and failHome loads the menu scene.
		Engine.Click(Play.Find("failRetry"));
		Assert.Equal(1, CustomerGenerator.currentDay);
		Engine.Run(56);
		Engine.Click(Play.Find("failHome"));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TimeUpCompletesADayWithADeliveryAndRetryPlaysTheNext()
	{
		Play.Load("MainGame");
		// Counters are set directly so that the day ends as if one pet had earned one coin.
		LevelComplete.totalPets = LevelComplete.coinsGain = 1;
		// The day's end falls between 53 s and 56 s.
		Engine.Run(53);
		Assert.False(Play.Find("LevelComplete").activeSelf);
		Engine.Run(3);
		Assert.True(Play.Find("LevelComplete").activeSelf);
		Assert.False(Play.Find("LevelFail").activeSelf);
		// The totals are joined by newlines and DaysFinished advances to 2. Retry then starts day
		// 2 with the totals reset.
		Assert.Equal("Pets 1\nHappy 0\nCoins 1", Play.Get<Text>("totalsTxt").text);
		Assert.Equal(2, PlayerPrefs.GetInt("DaysFinished"));
		Engine.Click(Play.Find("Retry"));
		Assert.Equal(2, CustomerGenerator.currentDay);
		Assert.Equal(0, LevelComplete.totalPets);
	}

	[Fact]
	public void TutorialHintsFollowTheFirstPetAndThePaymentAlertWaitsForOk()
	{
		// In the help scene, an arrow sits on taskPos until the first pet is treated. It then
		// moves to EndPos with a drop hint, and hides once the pet is dropped.
		Play.Load("gameHelp");
		Engine.Run(3.5f);
		Assert.True(Play.Find("Patch").activeSelf);
		Assert.Equal(Play.Find("taskPos").transform.position, Play.Find("Arrow").transform.position);
		PetController pet = PetAt(-6);
		Treat(pet, "Station0");
		Assert.True(Play.Find("Arrow").activeSelf);
		Assert.Equal(Play.Find("EndPos").transform.position, Play.Find("Arrow").transform.position);
		Assert.Equal("Pet is ready to deliver! Drop here..", Play.Get<TextMesh>("Arrow").text);
		Engine.Drag(pet.gameObject, Play.Find("playroom"));
		Assert.False(Play.Find("Arrow").activeSelf);
		// The payment alert appears about 1.1 s after the drop and pauses the game. Three more
		// seconds pay nothing until OkBtn resumes play and sets helpShowed to 1, after which the
		// 30 coins follow.
		Engine.Run(1.1f);
		Assert.True(Play.Find("CoinsAlert").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Engine.Run(3);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Engine.Click(Play.Find("OkBtn"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Find("CoinsAlert").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("helpShowed"));
		Engine.Run(3);
		Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
	}
}
