/*
 * Runs a day of play. DisplayDay shows the day and goal, and two seconds later DisplayGame opens
 * the play UI and calls ProcessOrders. ProcessOrders gives free slots random orders from
 * CreateOrder. A plate reaching a customer calls CheckOrder; a match goes through CompleteOrder,
 * while FailedOrder costs a life. Both call CheckGoals, which either ends the day through
 * LevelCompleted or schedules another ProcessOrders pass. At zero lives the customers are cleared
 * and the game-over menu slides in. Update reads Escape and clicks on menu buttons, and Tutorial
 * moves a pointer toward the next step of slot 0's order.
 */
using UnityEngine;
using System.Collections;

public class GamePlayScript : MonoBehaviour {

	public GameObject customers;
	/// <summary>
	/// Indexed by slot; a free slot holds an empty Order. With three entries,
	/// Economy.Instance.Customers above 3 makes CustomerOrder index past the end.
	/// </summary>
	public Order[] customerOrders = new Order[3];
	CustomersScript customersScript;
	CurrentOrderScript currentOrderScript;
	LivesScript livesScript;
	public int lives = 3;
	public GUIText coinsText;
	public GUIText daysText;
	public GUIText goalsText;
	public GUIText coinsEarnedText;
	public bool menuShown = false;
	public bool tutorialAnim = false;
	public GameObject tutorialBread;
	public GameObject tutorialUnCooked;
	public GameObject tutorialCooked;
	public GameObject tutorialTrash;
	public GameObject tutorialPlate;
	public GameObject tutorialStove;
	public GameObject tutorialSauce;
	public GameObject tutorialDrink;
	public GameObject tutorialFries;
	public GameObject tutorialStoveHotDog;
	public GameObject tutorialCustomer;
	public GameObject tutorial;
	public GameObject pauseButton;
	public GameObject storeButton;
	public GameObject popupMenu;
	public GameObject pauseMenu;
	public GameObject levelCompleteMenu;
	public GameObject gameOverMenu;
	public GameObject pauseResumeButton;
	public GameObject pauseMainMenuButton;
	public GameObject gameOverMainMenuButton;
	public GameObject gameOverReplayButton;
	public GameObject dayEndResumeButton;
	public Vector3 positionOrigin = new Vector3(0.0f, 0.0f ,0.0f);
	public Vector3 positionOut = new Vector3(-10.0f, 0.0f, 0.0f);
	/// <summary>
	/// Cycles 0, 1, 2 to pick each new customer's sprite.
	/// </summary>
	int customerCharacters;
	public int goalsCompleted;
	public GameObject goalsAnim;
	public GameObject UI;
	public GUIText levelCompleteDayText;
	public Animator goalsAnimator ;
	/// <summary>
	/// Orders currently out: CustomerOrder adds one, CompleteOrder and FailedOrder each subtract
	/// one, and reaching the goal sets it to 0.
	/// </summary>
	int currentOrderCount;
	int[] customerOdered = new int[3];
	/// <summary>
	/// Sum of TotalPrice over completed orders; zeroed in DisplayGame and passed to
	/// Economy.DayComplete when the goal is met.
	/// </summary>
	public int dayCoins;

	void Awake()
	{
		GameManager.Instance.isPaused = false;
		goalsAnimator = goalsAnim.GetComponent<Animator>();
		customersScript = customers.GetComponent<CustomersScript>();
		currentOrderScript	=	GameObject.Find("CurrentOrder").GetComponent<CurrentOrderScript>();
		livesScript = GameObject.Find("Lives").GetComponent<LivesScript>();
	}

	/// <summary>
	/// While purchases are possible and the tutorial flag is set, the day opens on the
	/// level-complete screen with the store button instead of the day intro.
	/// </summary>
	void Start () {		ConsoliAds.Instance.HideBanner();
		GameManager.Instance.isPaused = false;
		lives = 3;
		livesScript.SetLives(3);
		if(Economy.Instance.CanBuy() && Economy.Instance.Tutorial)
		{
			LevelCompleted();
		}
		else
		{
			DisplayDay();
		}
		Economy.Instance.Load();
	}
	
	void Update() {
		coinsText.text		=	Economy.Instance.Coins.ToString();
		if(!goalsAnimator)
		{
			goalsAnimator = goalsAnim.GetComponent<Animator>();
		}
		if(UI.activeSelf)
		{
			// Maps progress onto 0 to 5 for the animator: a goal of 8 with 3 done gives 5 * 0.375
			// = 1.875, rounded to 2.
			goalsAnimator.SetInteger("AnimState", Mathf.RoundToInt(5.0f * ((float)goalsCompleted / Economy.Instance.Goal)));
		}
		// GetKey fires on every frame the key is held; menuShown stops a second pause.
		if(Input.GetKey(KeyCode.Escape))
		{
			if(!menuShown)
			{
				PauseGame();
			}
		}
		else if (Input.GetMouseButtonDown (0)) {
			// A zero-length ray at the clicked world point returns the collider under the pointer,
			// if any.
			Vector3 touchPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			RaycastHit2D hit =  Physics2D.Raycast (
				new Vector2(touchPos.x,touchPos.y), Vector2.zero,0);
			if (hit) {
				if(hit.transform.gameObject == pauseButton)
				{
					if(!menuShown)
					{
						PauseGame();
					}

				}
				else if(hit.transform.gameObject == pauseResumeButton)
				{
					ResumeGame();
				}
				else if(hit.transform.gameObject == pauseMainMenuButton || hit.transform.gameObject == gameOverMainMenuButton)
				{
					Time.timeScale = 1;
					GameManager.Instance.isPaused = false;
					Application.LoadLevel("MainMenu");
				}
				else if(hit.transform.gameObject == gameOverReplayButton)
				{
					Application.LoadLevel("GamePlay");
				}
				else if(hit.transform.gameObject == storeButton)
				{
					Application.LoadLevel("Store");
				}
				else if(hit.transform.gameObject == dayEndResumeButton)
				{
					DisplayDay();
				}
			}
		}	
		
	}

	public void Tutorial()
	{
		// Follows only slot 0's order, and each step is checked in turn. An empty order retries in
		// a second. A plate that matches points to the customer, and a missing bread points from
		// bread to plate. Wrong bread goes to the trash. Without a hot dog, the pointer goes from
		// stove to plate if one is cooked, otherwise from the raw hot dog to the stove. It then
		// checks drink, fries and sauces, and anything else goes to the trash. tutorialAnim blocks
		// a new animation while one is running.
		if(Economy.Instance.Tutorial && !tutorialAnim && customerOrders.Length > 0)
		{
			Order order = customerOrders[0];
			Order currentOrder = currentOrderScript.currentOrder;
			// A freshly built Order marks a slot with no order yet.
			if(order.isEqual(new Order()))
			{
				Invoke("Tutorial", 1.0f);
				return;
			}
			else if(order.isEqual(currentOrder))
			{
				tutorial.SetActive(true);
				tutorialAnim = true;
				tutorial.transform.position = tutorialPlate.transform.position;
				iTween.MoveTo(tutorial, iTween.Hash("position", tutorialCustomer.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
			}
			else if(currentOrder.bread == null)
			{
				tutorial.SetActive(true);
				tutorialAnim = true;
				tutorial.transform.position = tutorialBread.transform.position;
				iTween.MoveTo(tutorial, iTween.Hash("position", tutorialPlate.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
			}
			else if (currentOrder.bread != null && order.bread != null && currentOrder.bread.index != order.bread.index)
			{
				TutorialTrash();
			}
			else if(!currentOrder.hotDog)
			{
				HotDogScript hotDogScript = tutorialStoveHotDog.GetComponent<HotDogScript>();
				if(hotDogScript.isCooked)
				{
					tutorial.SetActive(true);
					tutorialAnim = true;
					tutorial.transform.position = tutorialStove.transform.position;
					iTween.MoveTo(tutorial, iTween.Hash("position", tutorialPlate.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
				}
				else
				{
					tutorial.SetActive(true);
					tutorialAnim = true;
					tutorial.transform.position = tutorialUnCooked.transform.position;
					iTween.MoveTo(tutorial, iTween.Hash("position", tutorialStove.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
				}
			}
			else if(order.drink != null && currentOrder.drink == null)
			{
				tutorial.SetActive(true);
				tutorialAnim = true;
				tutorial.transform.position = tutorialDrink.transform.position;
				iTween.MoveTo(tutorial, iTween.Hash("position", tutorialPlate.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
			}
			else if (order.drink == null && currentOrder.drink != null)
			{
				TutorialTrash();
			}
			else if (order.drink != null && order.drink != null && order.drink.index != currentOrder.drink.index)
			{
				TutorialTrash();
			}
			else if (order.fries && order.fries != currentOrder.fries)
			{
				tutorial.SetActive(true);
				tutorialAnim = true;
				tutorial.transform.position = tutorialFries.transform.position;
				iTween.MoveTo(tutorial, iTween.Hash("position", tutorialPlate.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
			}
			else if(order.sauces.Count >  currentOrder.sauces.Count)
			{
				tutorial.SetActive(true);
				tutorialAnim = true;
				tutorial.transform.position = tutorialSauce.transform.position;
				iTween.MoveTo(tutorial, iTween.Hash("position", tutorialPlate.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
			}
			else
			{
				TutorialTrash();
			}
		}
	}

	private void TutorialTrash()
	{
		tutorial.SetActive(true);
		tutorialAnim = true;
		tutorial.transform.position = tutorialPlate.transform.position;
		iTween.MoveTo(tutorial, iTween.Hash("position", tutorialTrash.transform.position, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "TutorialAnimComplete", "oncompletetarget", gameObject));
	}
	/// <summary>
	/// Clearing the flag lets the following Tutorial call pass its guard, so the hints keep
	/// chaining until the tutorial flag is off.
	/// </summary>
	private void TutorialAnimComplete()
	{
		tutorialAnim = false;
		tutorial.SetActive(false);
		Tutorial();
	}

	public bool CheckOrder(int _customerIndex, Order _customerOrder)
	{
		// Compares the player's plate from CurrentOrderScript with the customer's order. A null
		// customer order never matches.
		if(_customerOrder != null)
		{
			if (currentOrderScript.currentOrder.isEqual(_customerOrder))
			{
				CompleteOrder(_customerIndex);
				return true;
			}
		}
		return false;
	}

	public void FailedOrder(int _index)
	{
		// CheckGoals runs before CheckLives; at zero lives its lives > 0 guard schedules no new
		// round.
		lives--;
		currentOrderCount--;
		livesScript.SetLives(lives);
		customersScript.Flush(_index);
		customersScript.Hide(_index);
		customerOdered[_index] = 0;
		customerOrders[_index] = new Order();
		Sounds.Instance.OrderFailedPlay();
		CheckGoals();
		CheckLives();
	}

	void CheckLives()
	{
		if(lives <= 0)
		{
			ResetGame();
			ShowGameOverMenu();					
		}
	}

	private void CompleteOrder(int _index)
	{
		Sounds.Instance.OrderSuccessPlay();
		currentOrderCount--;
		// Reads the slot's order for pricing before it is replaced with an empty one below.
		SetCoins(customerOrders[_index]);
		// Only a successful delivery clears the player's plate.
		currentOrderScript.Flush();
		customersScript.Flush(_index);
		customersScript.Hide(_index);
		customerOdered[_index] = 0;
		customerOrders[_index] = new Order();
		CheckGoals();
	}

	private void SetCoins(Order order)
	{
		goalsCompleted++;
		dayCoins += order.TotalPrice();
	}

	/// <summary>
	/// Reaching the daily goal cancels any round of orders still scheduled, clears and hides the
	/// customers still waiting, banks dayCoins and resets the counters. Otherwise the next round of
	/// orders is scheduled two seconds later.
	/// </summary>
	private void CheckGoals()
	{
		if(goalsCompleted >= Economy.Instance.Goal)
		{
			CancelInvoke("ProcessOrders");
			customersScript.HideAll();
			Economy.Instance.DayComplete(dayCoins);
			goalsCompleted = 0;
			currentOrderCount = 0;
			LevelCompleted();
		}
		else
		{
			if(lives > 0)
			{
				// Each completion or failure queues its own pass, so several can be pending at
				// once.
				Invoke("ProcessOrders", 2);
			}
		}
	}

	/// <summary>
	/// Every order has one random enabled bread and a hot dog. Fries and the drink each come with a
	/// 5 in 10 chance, since 0 to 9 has five even values. Each enabled sauce is added on its own 5
	/// in 10 roll, so three sauces average 1.5 per order. At least one bread must be enabled, or
	/// breads[0] throws.
	/// </summary>
	private Order CreateOrder() {
		Order tOrder			=	new Order();
		ArrayList breads		=	Economy.Instance.GetEnabled(ItemType.Bread);
		ArrayList drinks		=	Economy.Instance.GetEnabled(ItemType.Drink);
		ArrayList sauces		=	Economy.Instance.GetEnabled(ItemType.Sauce);
		ArrayList friesArray	=	Economy.Instance.GetEnabled(ItemType.Fries);
		int RandomCount			= 	0;
		RandomCount				=	Random.Range(0, breads.Count);
		tOrder.Add(ItemType.Bread, (int)breads[RandomCount]);
		tOrder.Add(ItemType.HotDog, 0);
		if(friesArray.Count > 0)
		{
			RandomCount				=	Random.Range(0, 10);
			if(RandomCount % 2 == 0)
			{
				tOrder.Add(ItemType.Fries, 0);
			}
		}

		if(drinks.Count > 0)
		{
			RandomCount				=	Random.Range(0, 10);
			if(RandomCount % 2 == 0)
			{
				int RandomIndex			=	Random.Range(0, drinks.Count);
				tOrder.Add(ItemType.Drink,(int)drinks[RandomIndex]);
			}
		}

		if(sauces.Count > 0)
		{
			for(int i=0; i < sauces.Count; i++)
			{
				RandomCount				=	Random.Range(0, 10);
				if(RandomCount % 2 == 0)
				{
					tOrder.Add(ItemType.Sauce,(int)sauces[i]);
				}
			}
		}
		return tOrder;
	}

	/// <summary>
	/// Parks the level-complete menu off screen, slides in the day popup, hides the play UI and
	/// starts play two seconds later.
	/// </summary>
	private void DisplayDay()
	{
		levelCompleteMenu.transform.position	= positionOut;
		menuShown 			= 	true;
		daysText.text 		= 	"Day " + Economy.Instance.Day;
		goalsText.text 		= 	"Goal " + Economy.Instance.Goal;
		iTween.MoveTo(popupMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo"));
		UI.SetActive(false);						
 		Invoke("DisplayGame", 2);
	}

	/// <summary>
	/// When purchases are possible the screen stays up with the store button; the resume button is
	/// also shown except during the tutorial. Otherwise the next day's intro follows after three
	/// seconds.
	/// </summary>
	private void LevelCompleted()
	{
		menuShown			=	true;
		bool canBuy = Economy.Instance.CanBuy();
		if(canBuy)
		{
			if(dayCoins > 0)
			{
				levelCompleteDayText.text = 	"You completed day " + (Economy.Instance.Day - 1);	
				coinsEarnedText.text		=	dayCoins + " coins earned. Get new flavors.";	
			}
			else
			{
				levelCompleteDayText.text = 	"You completed day " + (Economy.Instance.Day - 1);	
				coinsEarnedText.text		=	"Go to store to unlock new items.";	
			}
			storeButton.SetActive(true);
			if(Economy.Instance.Tutorial)
			{
				dayEndResumeButton.SetActive(false);
			}
			else
			{
				dayEndResumeButton.SetActive(true);
			}
		}
		else
		{
			levelCompleteDayText.text = 	"You completed day " + (Economy.Instance.Day - 1);	
			coinsEarnedText.text		=	dayCoins + " coins earned";	
			storeButton.SetActive(false);
			dayEndResumeButton.SetActive(false);
		}
		iTween.MoveTo(levelCompleteMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo"));
		Sounds.Instance.DayCompletePlay();
		UI.SetActive(false);
		if(!canBuy)
		{
			Invoke("DisplayDay", 3);
		}

	}

	/// <summary>
	/// Clears progress toward the goal and empties every active slot.
	/// </summary>
	private void ResetGame()
	{
		goalsCompleted = 0;
		GameObject[] tCustomers = customers.GetComponentInChildren<CustomersScript>().customers;
		foreach(GameObject tCustomer in tCustomers)
		{
			if(tCustomer.activeSelf)
			{
				tCustomer.GetComponent<CustomerScript>().Flush();
				tCustomer.GetComponent<CustomerScript>().Hide();
				tCustomer.SetActive(false);
			}
		}
	}

	private void DisplayGame()
	{
		// Zeroed here so the level-complete text reports only this day's earnings.
		dayCoins = 0;
		menuShown			=	false;
		UI.SetActive(true);
		popupMenu.transform.position	= positionOut;
		pauseMenu.transform.position	= positionOut;
		gameOverMenu.transform.position	= positionOut;	
		levelCompleteMenu.transform.position	= positionOut;
		goalsAnimator.SetInteger("AnimState", 0);
		ProcessOrders();
	}

	/// <summary>
	/// goal is the number of orders still needed. A free slot is filled only while open orders stay
	/// below it: with goal 5, 3 done and 2 open, 2 is not below 2, so none is added. With nothing
	/// left to do or no lives, CheckGoals runs instead.
	/// </summary>
	private void ProcessOrders()
	{
		int goal = 0;
		for(int i = 0; i < Economy.Instance.Customers; i++)
		{
			if(customersScript.IsAvailable(i))
			{
				goal = Economy.Instance.Goal - goalsCompleted;
				if(goal > 0 && lives > 0)
				{
					if(currentOrderCount < goal)
					{
						CustomerOrder(i);
						Tutorial();
					}
				}
				else
				{
					CheckGoals();
				}
			}
		}
	}

	private void CustomerOrder(int _index)
	{
		currentOrderCount++;
		Order tOrder = CreateOrder();
		customerOrders[_index] = tOrder;
		// Passes the old value and then wraps it, giving sprites 0, 1, 2, 0 and so on.
		customersScript.SetClient(_index, customerCharacters++, tOrder);
		customerCharacters %= 3;
		Sounds.Instance.NewCustomerPlay();
	}

	private void PauseGame()
	{
		// Time is frozen only in PauseMenuShowAnimateComplete, after the menu slide ends.
		GameManager.Instance.isPaused = true;
		ShowPauseMenu();
	}
	private void ResumeGame()
	{
		HidePauseMenu();
	}
	private void ShowGameOverMenu()
	{
		// Shows an interstitial ad, then slides in the game-over menu while the play UI is hidden.
		ConsoliAds.Instance.ShowInterstitial(3);
		menuShown			=	true;
		UI.SetActive(false);
		iTween.MoveTo(gameOverMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo"));
		Sounds.Instance.DayFailedPlay();
	}

	private void HideGameOverMenu()
	{
		menuShown			=	false;
		iTween.MoveTo(gameOverMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo", "oncomplete", "GameOverMenuHideAnimateComplete", "oncompletetarget", gameObject));
		UI.SetActive(true);
	}
	private void ShowPauseMenu()
	{
		menuShown			=	true;
		UI.SetActive(false);
		iTween.MoveTo(pauseMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo", "oncomplete", "PauseMenuShowAnimateComplete", "oncompletetarget", gameObject));
	}
	private void HidePauseMenu()
	{
		// Time runs again before the slide out. The UI, the pause flag and the tutorial resume in
		// PauseMenuHideAnimateComplete.
		menuShown			=	false;
		Time.timeScale = 1f;
		iTween.MoveTo(pauseMenu, iTween.Hash("x", positionOut.x, "easeType", "easeInOutExpo", "oncomplete", "PauseMenuHideAnimateComplete", "oncompletetarget", gameObject));
	}

	#region Animations

	public void AnimateMenu(GameObject _gameObject, float _x)
	{
		iTween.MoveTo(_gameObject, iTween.Hash("x", _x, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "AnimateMenuComplete", "oncompletetarget", gameObject));
	}

	public void PauseMenuShowAnimateComplete()
	{
		ConsoliAds.Instance.ShowInterstitial(3);
		Time.timeScale = 0;
	}

	public void PauseMenuHideAnimateComplete()
	{
		UI.SetActive(true);
		Time.timeScale = 1;
		GameManager.Instance.isPaused = false;
		Tutorial();
	}


	public void GameOverMenuHideAnimateComplete()
	{

	}

	public void SetState(int _index, bool _state)
	{
		// Forwards the slot's sad or happy state so its sprite is redrawn.
		customersScript.SetState(_index, _state);
	}
	#endregion

}
