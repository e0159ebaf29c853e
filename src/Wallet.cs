/*
 * Drives an animated money counter: a wallet sprite with a green number label that slides into
 * view, counts newly added bucks up over a set time while spawning bill sprites that fly toward it
 * or burst from it, and later slides back out. Tick must run every frame. It advances the
 * queued-award state machine, then the slide animation, moves and expires the bills, spawns a bill
 * when one is due, and finally rewrites the label and the wallet position. AwardBucks is the usual
 * entry point: it adds at once if the wallet is idle on screen, and otherwise queues a delay,
 * slide-in, count and slide-out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Wallet
{
	/// <summary>
	/// Running total, which already includes any amount whose count-up animation is still playing.
	/// </summary>
	private int m_Bucks;
	/// <summary>
	/// Size of the latest animated addition; the label shows m_Bucks minus the part of it not yet
	/// counted.
	/// </summary>
	private int m_NewBucks;

	private float m_CountTimer;
	private float m_CountTime;

	private float m_WipeAngle;
	private float m_WipeYPos;

	private float m_BillSpawnTimer;
	private Vector2 m_vecBillSpawnPos;

	/// <summary>
	/// The list holds references, since Tick assigns fields through the list indexer, which only
	/// compiles for a reference type. Each bill is destroyed and removed once its m_Time drops
	/// below zero.
	/// </summary>
	private List<sFlyingBill> m_lFlyingBills = new List<sFlyingBill>();
	private eWalletScreenState m_ScreenState;

	private eAwardBucksState m_eAwardState;
	private float m_fAwardTimer;

	private int m_AwardBucks;
	private float m_fAwardCountTime;
	private int m_AwardAnimType;
	private Vector2 m_vAwardSpawnPos;

	/// <summary>
	/// With -178 and an amplitude of 208, the wipe offset runs from 30 (hidden, angle 3π/2) to -178
	/// (shown, angle 0).
	/// </summary>
	public static int WALLET_Y = -178;
	public static int WALLET_Y_AMP = 208;

	private Sprite m_hWallet;

	private GameObject m_Wallet;
	private GameObject m_WalletText;
	private GameObject m_MenuContainer;

	private int m_BillAnimationType;

	public Wallet()
	{
		this.m_Bucks = 0;
		this.m_NewBucks = 0;
		this.m_CountTimer = 1f;
		this.m_CountTime = 1f;
		this.m_ScreenState = eWalletScreenState.WSS_OFF;
		this.m_eAwardState = eAwardBucksState.ABS_IDLE;
		// The constructor needs a scene object named MenuContainer and a live
		// GameMaster.s_Instance; it dereferences both without checks.
		this.m_hWallet = (Resources.Load("Sprites/menu/menu_wallet", typeof(Sprite)) as Sprite);
		this.m_MenuContainer = GameObject.Find("MenuContainer");
		this.m_Wallet = new GameObject("Wallet");
		this.m_Wallet.AddComponent<SpriteRenderer>();
		this.m_Wallet.GetComponent<SpriteRenderer>().flipY = true;
		// Bills use 4005 and the label 4015, so flying bills pass behind the wallet and the number
		// draws on top.
		this.m_Wallet.GetComponent<SpriteRenderer>().sortingOrder = 4010;
		this.m_Wallet.GetComponent<SpriteRenderer>().sprite = this.m_hWallet;
		this.m_Wallet.transform.SetParent(this.m_MenuContainer.transform, false);
		Vector3 localPosition = this.m_Wallet.transform.localPosition;
		localPosition.x = this.m_Wallet.GetComponent<SpriteRenderer>().sprite.rect.width * 0.5f;
		localPosition.y = (float)GameMaster.s_Instance.GetViewHeight();
		this.m_Wallet.transform.localPosition = localPosition;
		this.m_WalletText = new GameObject("WalletBucks");
		this.m_WalletText.AddComponent<Canvas>();
		this.m_WalletText.GetComponent<Canvas>().overrideSorting = true;
		this.m_WalletText.GetComponent<Canvas>().sortingOrder = 4015;
		this.m_WalletText.AddComponent<Text>();
		this.m_WalletText.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
		this.m_WalletText.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
		this.m_WalletText.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
		this.m_WalletText.GetComponent<Text>().fontSize = 36;
		this.m_WalletText.GetComponent<Text>().color = new Color(94f / 255f, 212f / 255f, 34f / 255f, 1f);
		this.m_WalletText.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		// localPosition is reused as scratch: the pivot is moved to the top edge, then the same
		// vector becomes the label scale (1, -1, 1) and its offset (-24, 18).
		localPosition = this.m_WalletText.GetComponent<Text>().rectTransform.pivot;
		localPosition.y = 1f;
		this.m_WalletText.GetComponent<Text>().rectTransform.pivot = localPosition;
		this.m_WalletText.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 220f);
		this.m_WalletText.transform.SetParent(this.m_Wallet.transform, false);
		localPosition.x = (localPosition.z = 1f);
		localPosition.y = -1f;
		this.m_WalletText.transform.localScale = localPosition;
		localPosition.x = -24f;
		localPosition.y = 18f;
		this.m_WalletText.transform.localPosition = localPosition;
		this.m_WalletText.GetComponent<Canvas>().overrideSorting = true;
		// Stays inactive until WipeIn is called.
		this.m_Wallet.SetActive(false);
	}

	public void Hide()
	{
		// 4.712389 is 3π/2, the hidden end of the wipe curve, so the offset becomes WALLET_Y +
		// WALLET_Y_AMP = 30.
		this.m_WipeAngle = 4.712389f;
		this.m_WipeYPos = (float)(Wallet.WALLET_Y + Wallet.WALLET_Y_AMP);
		this.m_ScreenState = eWalletScreenState.WSS_OFF;
		this.m_eAwardState = eAwardBucksState.ABS_IDLE;
		this.m_CountTime = 1f;
		this.m_CountTimer = 1f;
		this.m_BillAnimationType = 0;
		this.m_Wallet.SetActive(false);
		// Pending bills are destroyed here so none outlive the hidden wallet.
		while (this.m_lFlyingBills.Count > 0)
		{
			UnityEngine.Object.Destroy(this.m_lFlyingBills[0].m_GameObject);
			this.m_lFlyingBills.RemoveAt(0);
		}
	}

	public void WipeIn()
	{
		// m_WipeAngle is not reset, so the slide continues from the current angle. After Hide it
		// covers the full 3π/2 at 12 rad/s, about 0.39 s.
		this.m_ScreenState = eWalletScreenState.WSS_MOVE_IN;
		this.m_CountTime = 1f;
		this.m_CountTimer = 1f;
		this.m_BillAnimationType = 0;
		Vector3 localPosition = this.m_Wallet.transform.localPosition;
		localPosition.y = (float)GameMaster.s_Instance.GetViewHeight() + this.m_Wallet.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
		this.m_Wallet.transform.localPosition = localPosition;
		this.m_Wallet.SetActive(true);
		while (this.m_lFlyingBills.Count > 0)
		{
			UnityEngine.Object.Destroy(this.m_lFlyingBills[0].m_GameObject);
			this.m_lFlyingBills.RemoveAt(0);
		}
	}

	public void WipeOut()
	{
		if (this.m_ScreenState != eWalletScreenState.WSS_OFF)
		{
			this.m_ScreenState = eWalletScreenState.WSS_MOVE_OUT;
		}
	}

	public void SetBucks(int bucks)
	{
		this.m_Bucks = bucks;
		this.m_WalletText.GetComponent<Text>().text = this.m_Bucks.ToString("N0");
	}

	public int GetBucks()
	{
		return this.m_Bucks;
	}

	public void AddBucks(int bucks, float time = 1f)
	{
		this.m_Bucks += bucks;
		// The total always rises, but the count-up only restarts while the wallet is idle on
		// screen. Example: 1000 then AddBucks(500, 2) makes the label climb from 1000 to 1500 over
		// 2 s.
		if (this.m_ScreenState == eWalletScreenState.WSS_IDLE)
		{
			this.m_NewBucks = bucks;
			this.m_CountTimer = 0f;
			this.m_CountTime = time;
			this.m_BillSpawnTimer = 0f;
		}
	}

	public void Tick(float timeStep)
	{
		// Both timers are clamped so m_CountTimer stops exactly at m_CountTime and
		// m_BillSpawnTimer rests at exactly 0, which the equality test before spawning relies on.
		this.m_CountTimer += timeStep;
		if (this.m_CountTimer > this.m_CountTime)
		{
			this.m_CountTimer = this.m_CountTime;
		}
		this.m_BillSpawnTimer -= timeStep;
		if (this.m_BillSpawnTimer < 0f)
		{
			this.m_BillSpawnTimer = 0f;
		}
		this.m_fAwardTimer -= timeStep;
		// Queued award: wait out the start delay and slide in, wait for the slide to reach idle
		// and start the count, then wait for the count time and for the last bill before sliding
		// out.
		switch (this.m_eAwardState)
		{
		case eAwardBucksState.ABS_WIPE_IN:
			if (this.m_fAwardTimer <= 0f)
			{
				this.WipeIn();
				this.m_eAwardState = eAwardBucksState.ABS_COUNT;
			}
			break;
		case eAwardBucksState.ABS_COUNT:
			if (this.m_ScreenState == eWalletScreenState.WSS_IDLE)
			{
				this.SetBillAnimationType(this.m_AwardAnimType);
				this.SetBillSpawnPos(this.m_vAwardSpawnPos);
				this.AddBucks(this.m_AwardBucks, this.m_fAwardCountTime);
				this.m_eAwardState = eAwardBucksState.ABS_WAIT_COUNT;
				this.m_fAwardTimer = this.m_fAwardCountTime;
			}
			break;
		case eAwardBucksState.ABS_WAIT_COUNT:
			if (this.m_lFlyingBills.Count == 0 && this.m_fAwardTimer <= 0f)
			{
				this.WipeOut();
				this.m_eAwardState = eAwardBucksState.ABS_IDLE;
			}
			break;
		}
		switch (this.m_ScreenState)
		{
		case eWalletScreenState.WSS_MOVE_IN:
		{
			this.m_WipeAngle -= timeStep * 12f;
			if (this.m_WipeAngle < 0f)
			{
				this.m_WipeAngle = 0f;
				this.m_ScreenState = eWalletScreenState.WSS_IDLE;
				this.m_BillSpawnTimer = 0f;
			}
			// Example: at angle 3π/2 the fraction is 1 and sin is -1, giving -178 + 208 = 30. At
			// angle 0 the sine term is 0, giving -178. The fourth power makes most of the travel
			// happen early in the slide-in.
			float wipeFraction = this.m_WipeAngle / 4.712389f;
			this.m_WipeYPos = (float)Wallet.WALLET_Y + (float)Wallet.WALLET_Y_AMP * -Mathf.Sin(this.m_WipeAngle) * wipeFraction * wipeFraction * wipeFraction * wipeFraction;
			break;
		}
		case eWalletScreenState.WSS_MOVE_OUT:
		{
			// Slides out faster than in: 3π/2 at 16 rad/s is about 0.29 s.
			this.m_WipeAngle += timeStep * 16f;
			if (this.m_WipeAngle > 4.712389f)
			{
				this.m_WipeAngle = 4.712389f;
				this.m_ScreenState = eWalletScreenState.WSS_OFF;
				this.m_Wallet.SetActive(false);
			}
			float wipeFraction = this.m_WipeAngle / 4.712389f;
			this.m_WipeYPos = (float)Wallet.WALLET_Y + (float)Wallet.WALLET_Y_AMP * -Mathf.Sin(this.m_WipeAngle) * wipeFraction * wipeFraction * wipeFraction * wipeFraction;
			break;
		}
		}
		int targetX = 144;
		// The target is near the wallet's current height, so bills follow it while it slides.
		int targetY = GameMaster.s_Instance.GetViewHeight() + (int)this.m_WipeYPos + 75;
		// The loop runs backward so RemoveAt(i) does not skip the next bill.
		for (int i = this.m_lFlyingBills.Count - 1; i >= 0; i--)
		{
			switch (this.m_lFlyingBills[i].m_AnimType)
			{
			case 0:
				this.m_lFlyingBills[i].m_Angle += timeStep * 4f;
				// Velocity is spawn-to-target distance; doubled, it covers the distance in about
				// half a second, then keeps going until m_Time, set to m_CountTime, runs out.
				this.m_lFlyingBills[i].m_vecPos += this.m_lFlyingBills[i].m_vecVelocity * timeStep * 2f;
				this.m_lFlyingBills[i].m_Time -= timeStep;
				break;
			case 1:
			{
				this.m_lFlyingBills[i].m_Angle += timeStep;
				// Velocity here is per frame and not scaled by timeStep, while gravity is added
				// per second at 25 units.
				this.m_lFlyingBills[i].m_vecPos += this.m_lFlyingBills[i].m_vecVelocity;
				this.m_lFlyingBills[i].m_vecVelocity.y = this.m_lFlyingBills[i].m_vecVelocity.y + 25f * timeStep;
				this.m_lFlyingBills[i].m_Time -= timeStep;
				float alpha = 1f;
				// Fades linearly over the last 0.25 s of its 1 s life.
				if (this.m_lFlyingBills[i].m_Time < 0.25f)
				{
					alpha = this.m_lFlyingBills[i].m_Time / 0.25f;
				}
				Color color = this.m_lFlyingBills[i].m_GameObject.GetComponent<SpriteRenderer>().color;
				color.a = alpha;
				this.m_lFlyingBills[i].m_GameObject.GetComponent<SpriteRenderer>().color = color;
				break;
			}
			case 2:
			case 3:
			{
				this.m_lFlyingBills[i].m_Angle += timeStep * 6f;
				this.m_lFlyingBills[i].m_vecPos += this.m_lFlyingBills[i].m_vecVelocity * timeStep;
				this.m_lFlyingBills[i].m_vecVelocity += this.m_lFlyingBills[i].m_vecAcceleration * timeStep;
				this.m_lFlyingBills[i].m_Time -= timeStep;
				Vector3 localScale = this.m_lFlyingBills[i].m_GameObject.transform.localScale;
				float scale;
				// Scale goes linearly from base + speed at spawn to base at expiry. Type 2: 0.25
				// grows to 1. Type 3: 1 shrinks to 0.25.
				localScale.y = (scale = this.m_lFlyingBills[i].m_BaseScale + this.m_lFlyingBills[i].m_ScaleSpeed * this.m_lFlyingBills[i].m_Time / this.m_CountTime);
				localScale.x = scale;
				this.m_lFlyingBills[i].m_GameObject.transform.localScale = localScale;
				// Type 2 starts at alpha 0.5 and reaches 1 after a third of the count time. Type 3
				// starts above 1, is clamped, and fades only in the last quarter.
				float alpha = this.m_lFlyingBills[i].m_BaseAlpha + this.m_lFlyingBills[i].m_AlphaSpeed * this.m_lFlyingBills[i].m_Time / this.m_CountTime;
				if (alpha > 1f)
				{
					alpha = 1f;
				}
				Color color2 = this.m_lFlyingBills[i].m_GameObject.GetComponent<SpriteRenderer>().color;
				color2.a = alpha;
				this.m_lFlyingBills[i].m_GameObject.GetComponent<SpriteRenderer>().color = color2;
				break;
			}
			}
			this.m_lFlyingBills[i].m_GameObject.transform.localPosition = this.m_lFlyingBills[i].m_vecPos;
			Vector3 localEulerAngles = this.m_lFlyingBills[i].m_GameObject.transform.localEulerAngles;
			// Radians are converted to degrees and negated before being written as the z rotation.
			localEulerAngles.z = -this.m_lFlyingBills[i].m_Angle * Mathf.Rad2Deg;
			this.m_lFlyingBills[i].m_GameObject.transform.localEulerAngles = localEulerAngles;
			if (this.m_lFlyingBills[i].m_Time < 0f)
			{
				UnityEngine.Object.Destroy(this.m_lFlyingBills[i].m_GameObject);
				this.m_lFlyingBills.RemoveAt(i);
			}
		}
		// A bill spawns only while the count-up runs, and then once every 0.05–0.2 s.
		if (this.m_BillSpawnTimer == 0f && this.m_CountTimer < this.m_CountTime)
		{
			sFlyingBill sFlyingBill = new sFlyingBill();
			sFlyingBill.m_AnimType = this.m_BillAnimationType;
			GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_MONEY);
			switch (this.m_BillAnimationType)
			{
			case 0:
				sFlyingBill.m_vecPos = this.m_vecBillSpawnPos;
				sFlyingBill.m_Time = this.m_CountTime;
				sFlyingBill.m_vecVelocity.x = (float)targetX - sFlyingBill.m_vecPos.x;
				sFlyingBill.m_vecVelocity.y = (float)targetY - sFlyingBill.m_vecPos.y;
				sFlyingBill.m_vecVelocity *= UnityEngine.Random.Range(0.95f, 1.05f);
				sFlyingBill.m_Angle = 0f;
				sFlyingBill.m_BaseScale = 1f;
				sFlyingBill.m_ScaleSpeed = 0f;
				this.m_BillSpawnTimer = UnityEngine.Random.Range(0.05f, 0.2f);
				break;
			case 1:
				sFlyingBill.m_vecPos.x = (float)targetX;
				sFlyingBill.m_vecPos.y = (float)targetY;
				// Type 1 bills burst from the wallet with an upward-negative speed of 15–25 per
				// frame, so they do not track the count time.
				sFlyingBill.m_Time = 1f;
				sFlyingBill.m_vecVelocity.x = UnityEngine.Random.Range(-10f, 10f);
				sFlyingBill.m_vecVelocity.y = UnityEngine.Random.Range(-25f, -15f);
				sFlyingBill.m_Angle = UnityEngine.Random.Range(0f, 6.2831855f);
				sFlyingBill.m_BaseScale = 1f;
				sFlyingBill.m_ScaleSpeed = 0f;
				this.m_BillSpawnTimer = UnityEngine.Random.Range(0.05f, 0.2f);
				break;
			case 2:
				sFlyingBill.m_vecPos = this.m_vecBillSpawnPos;
				sFlyingBill.m_vecVelocity.x = (float)targetX - sFlyingBill.m_vecPos.x;
				sFlyingBill.m_vecVelocity.y = (float)targetY - sFlyingBill.m_vecPos.y;
				// Scaling by about 1.5 / m_CountTime makes the bill reach the target after about
				// two thirds of the count time.
				sFlyingBill.m_vecVelocity *= UnityEngine.Random.Range(1.45f, 1.55f) * (1f / this.m_CountTime);
				sFlyingBill.m_vecAcceleration.x = 0f;
				sFlyingBill.m_vecAcceleration.y = 0f;
				sFlyingBill.m_Time = this.m_CountTime;
				sFlyingBill.m_Dir = 1f;
				sFlyingBill.m_BaseScale = 1f;
				sFlyingBill.m_ScaleSpeed = -0.75f;
				sFlyingBill.m_BaseAlpha = 2f;
				sFlyingBill.m_AlphaSpeed = -1.5f;
				this.m_BillSpawnTimer = UnityEngine.Random.Range(0.05f, 0.2f);
				break;
			case 3:
				sFlyingBill.m_vecPos.x = (float)targetX;
				sFlyingBill.m_vecPos.y = (float)targetY;
				sFlyingBill.m_vecVelocity.x = 0f;
				// Type 3 bills launch from the wallet and are pushed sideways by a strong negative
				// x acceleration.
				sFlyingBill.m_vecVelocity.y = UnityEngine.Random.Range(-1000f, -800f);
				sFlyingBill.m_vecAcceleration.x = UnityEngine.Random.Range(-700f, -650f);
				sFlyingBill.m_vecAcceleration.y = UnityEngine.Random.Range(10f, 15f);
				sFlyingBill.m_Time = this.m_CountTime;
				sFlyingBill.m_Dir = 1f;
				sFlyingBill.m_BaseScale = 0.25f;
				sFlyingBill.m_ScaleSpeed = 0.75f;
				sFlyingBill.m_BaseAlpha = 0f;
				sFlyingBill.m_AlphaSpeed = 4f;
				this.m_BillSpawnTimer = UnityEngine.Random.Range(0.05f, 0.2f);
				break;
			}
			sFlyingBill.m_GameObject = new GameObject("Bill");
			sFlyingBill.m_GameObject.AddComponent<SpriteRenderer>();
			sFlyingBill.m_GameObject.GetComponent<SpriteRenderer>().flipY = true;
			sFlyingBill.m_GameObject.GetComponent<SpriteRenderer>().sortingOrder = 4005;
			sFlyingBill.m_GameObject.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.MENU_XRAYBUCK];
			sFlyingBill.m_GameObject.transform.SetParent(this.m_MenuContainer.transform, false);
			sFlyingBill.m_GameObject.transform.localPosition = sFlyingBill.m_vecPos;
			Vector3 localScale2 = sFlyingBill.m_GameObject.transform.localScale;
			// Matches the scale formula in the loop at m_Time = m_CountTime, so there is no jump
			// on the first frame.
			localScale2.y = (localScale2.x = sFlyingBill.m_BaseScale + sFlyingBill.m_ScaleSpeed);
			sFlyingBill.m_GameObject.transform.localScale = localScale2;
			this.m_lFlyingBills.Add(sFlyingBill);
		}
		// Example: m_Bucks 1500, m_NewBucks 500, halfway through a 1 s count gives 1000 + 250 =
		// 1250. At rest the timer equals the time, so the label shows m_Bucks even if m_NewBucks
		// is stale.
		this.m_WalletText.GetComponent<Text>().text = (this.m_Bucks - this.m_NewBucks + (int)((float)this.m_NewBucks * this.m_CountTimer / this.m_CountTime)).ToString("N0");
		Vector3 localPosition = this.m_Wallet.transform.localPosition;
		// The wallet is centred half its height below the wipe offset from the view height.
		localPosition.y = (float)GameMaster.s_Instance.GetViewHeight() + this.m_WipeYPos + this.m_Wallet.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
		this.m_Wallet.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Empty; drawing is done by the GameObjects that Tick positions.
	/// </summary>
	public void Render()
	{
	}

	public void SetBillSpawnPos(Vector2 vecSpawnPos)
	{
		this.m_vecBillSpawnPos = vecSpawnPos;
	}

	public void SetBillAnimationType(int AnimType)
	{
		this.m_BillAnimationType = AnimType;
	}

	public void AwardBucks(int bucks, int animType, Vector2 vSpawnPos, float fCountTime, float fStartDelay)
	{
		// A new award is dropped while an earlier queued one is still in progress.
		if (this.m_eAwardState == eAwardBucksState.ABS_IDLE)
		{
			if (this.m_ScreenState == eWalletScreenState.WSS_IDLE)
			{
				this.SetBillAnimationType(animType);
				this.SetBillSpawnPos(vSpawnPos);
				this.AddBucks(bucks, fCountTime);
			}
			else
			{
				// fStartDelay is measured by m_fAwardTimer, which Tick lowers every frame.
				this.m_fAwardTimer = fStartDelay;
				this.m_AwardBucks = bucks;
				this.m_fAwardCountTime = fCountTime;
				this.m_AwardAnimType = animType;
				this.m_vAwardSpawnPos = vSpawnPos;
				this.m_eAwardState = eAwardBucksState.ABS_WIPE_IN;
			}
		}
	}

	public eAwardBucksState GetAwardState()
	{
		return this.m_eAwardState;
	}

	public float GetAwardTimer()
	{
		return this.m_fAwardTimer;
	}

	/// <summary>
	/// From ABS_WAIT_COUNT on, AddBucks has already put the amount into m_Bucks, so returning it
	/// then would count it twice.
	/// </summary>
	public int GetQueuedAward()
	{
		// An award waiting for the wallet to slide in is not yet in the total.
		return (this.m_eAwardState == eAwardBucksState.ABS_WIPE_IN || this.m_eAwardState == eAwardBucksState.ABS_COUNT) ? this.m_AwardBucks : 0;
	}
}
