/*
 * Spawns flying reward icons and shows one of two notice panels for a while. Each set method
 * clones itemPrf at the start position, hands its MoveFollowCurve the start, a target taken from
 * one of the end markers and the amount, then parents the clone under this object. setTH also
 * starts a timed coroutine that shows kho1 or kho2. Two counters keep the panels apart and keep a
 * panel up until the last of several overlapping 3-second timers ends.
 */
using System;
using System.Collections;
using UnityEngine;

public class AnimationThuHoachScript : MonoBehaviour
{
	public GameObject kho1;

	public GameObject kho2;

	public GameObject endStar;

	public GameObject endCoin;

	public GameObject endKC;

	public GameObject itemPrf;

	/// <summary>
	/// Set in Awake to the last instance that woke, so other scripts reach it without holding a
	/// reference.
	/// </summary>
	public static AnimationThuHoachScript mAniTH;

	private int _dHienThiDongThongBaoK1;

	private int _dHienThiDongThongBaoK2;

	private void Awake()
	{
		AnimationThuHoachScript.mAniTH = this;
	}

	private void Start()
	{
		// Both notice panels start hidden; only the coroutines show them.
		this.kho1.SetActive(false);
		this.kho2.SetActive(false);
	}

	private void Update()
	{
	}

	public void setStar(Vector3 spos, int sl)
	{
		GameObject item = UnityEngine.Object.Instantiate(this.itemPrf, spos, Quaternion.identity) as GameObject;
		item.GetComponent<MoveFollowCurve>().setPosStar(spos, this.endStar.transform.position, sl);
		item.transform.parent = base.transform;
	}

	public void setRubi(Vector3 spos, int sl)
	{
		GameObject item = UnityEngine.Object.Instantiate(this.itemPrf, spos, Quaternion.identity) as GameObject;
		item.GetComponent<MoveFollowCurve>().setPosRubi(spos, this.endKC.transform.position, sl);
		item.transform.parent = base.transform;
	}

	public void setCoin(Vector3 spos, int sl)
	{
		GameObject item = UnityEngine.Object.Instantiate(this.itemPrf, spos, Quaternion.identity) as GameObject;
		item.GetComponent<MoveFollowCurve>().setPosCoin(spos, this.endCoin.transform.position, sl);
		item.transform.parent = base.transform;
	}

	/// <summary>
	/// t == 0 picks the kho1 notice and any other value the kho2 notice, but the flying item always
	/// heads to kho1's position.
	/// </summary>
	public void setTH(Vector3 spos, Sprite img, int sl, int t)
	{
		if (t == 0)
		{
			base.StartCoroutine(this.HienDongThongBaoK1());
		}
		else
		{
			base.StartCoroutine(this.HienDongThongBaoK2());
		}
		GameObject item = UnityEngine.Object.Instantiate(this.itemPrf, spos, Quaternion.identity) as GameObject;
		item.GetComponent<MoveFollowCurve>().setPosTH(spos, this.kho1.transform.position, img, sl);
		item.transform.parent = base.transform;
	}

	private IEnumerator HienDongThongBaoK1()
	{
		// Only the first of several overlapping calls switches panels. Example: calls at 0s and 1s
		// raise the count to 2; at 3s it drops to 1 and kho1 stays; at 4s it reaches 0 and kho1
		// hides.
		if (this._dHienThiDongThongBaoK1 == 0)
		{
			this.kho1.SetActive(true);
			this.kho2.SetActive(false);
			this._dHienThiDongThongBaoK2 = 0;
		}
		this._dHienThiDongThongBaoK1++;
		yield return new WaitForSeconds(3f);
		// This guard keeps the count at zero or above when HienDongThongBaoK2 has reset it
		// meanwhile.
		if (this._dHienThiDongThongBaoK1 > 0) this._dHienThiDongThongBaoK1--;
		if (this._dHienThiDongThongBaoK1 == 0)
		{
			this.kho1.SetActive(false);
		}
		yield break;
	}

	private IEnumerator HienDongThongBaoK2()
	{
		// Mirrors the K1 routine: the first pending call shows kho2 and hides kho1.
		if (this._dHienThiDongThongBaoK2 == 0)
		{
			this.kho2.SetActive(true);
			this.kho1.SetActive(false);
			// Resetting the K1 counter: a K1 coroutine still waiting then leaves it at 0.
			this._dHienThiDongThongBaoK1 = 0;
		}
		this._dHienThiDongThongBaoK2++;
		yield return new WaitForSeconds(3f);
		if (this._dHienThiDongThongBaoK2 > 0) this._dHienThiDongThongBaoK2--;
		if (this._dHienThiDongThongBaoK2 == 0)
		{
			this.kho2.SetActive(false);
		}
		yield break;
	}
}
