using UnityEngine;

/// <summary>
/// A reward that flies from where it was earned to its counter along a curve bowed upwards,
/// showing its count on its TextMesh, and removes itself on arrival.
/// </summary>
public class MoveFollowCurve : MonoBehaviour
{
	public Sprite Star;
	public Sprite Coin;
	public Sprite Rubi;
	public float TimeMove = 1f;		// seconds to fly the whole curve
	public float Height = 2f;	// how far above the straight line the curve bows

	Vector3 startPos, midPos, endPos;
	float t;
	bool isRun;

	// Use this for initialization
	void Start()
	{

	}

	public void setPosStar(Vector3 spos, Vector3 epos, int sl)
	{
		setPos(spos, epos, Star, sl);
	}

	public void setPosCoin(Vector3 spos, Vector3 epos, int sl)
	{
		setPos(spos, epos, Coin, sl);
	}

	public void setPosRubi(Vector3 spos, Vector3 epos, int sl)
	{
		setPos(spos, epos, Rubi, sl);
	}

	public void setPosTH(Vector3 spos, Vector3 epos, Sprite img, int sl)
	{
		setPos(spos, epos, img, sl);
	}

	void setPos(Vector3 spos, Vector3 epos, Sprite img, int sl)
	{
		startPos = spos;
		endPos = epos;
		// The curve's control point sits above the middle of the way.
		midPos = (spos + epos) * 0.5f + new Vector3(0, Height, 0);
		GetComponent<SpriteRenderer>().sprite = img;
		GetComponentInChildren<TextMesh>().text = "+" + sl;
		transform.position = spos;
		t = 0;
		isRun = true;
	}

	// Update is called once per frame
	void Update()
	{
		if(isRun)
		{
			t += Time.deltaTime / TimeMove;
			if(t >= 1)
			{
				isRun = false;
				transform.position = endPos;
				Destroy(gameObject);
				return;
			}
			// Quadratic Bezier from startPos through midPos's pull to endPos.
			float u = 1 - t;
			transform.position = startPos * (u * u) + midPos * (2 * u * t) + endPos * (t * t);
		}
	}
}
