/*
 * Runs one scripted scene as a chain of iTween tweens, where each tween names the next method
 * through oncomplete with this object as the target, so most methods run only as callbacks of the
 * one before. The chain goes like this: the object drops in and becomes draggable, item1 springs
 * in, a hammer swing cracks the stone, two machine presses run two stone fades, the camera pans,
 * the bowl pours water, and a next marker bounces in. No other method here calls objectmove,
 * moveitem, movebowl, machinebtn or next, so the chain waits at each of them until they are
 * invoked. Three counters track repeated steps. Random.Range(1, 15) on ints excludes 15, so each
 * random cue plays one of random1 to random14.
 */
using System;
using System.Collections;
using UnityEngine;
public class SceneController : MonoBehaviour
{
	/// <summary>
	/// Counts calls to hammerstroke. Odd values mark the down stroke of the pingPong swing and even
	/// values mark the return.
	/// </summary>
	private int counter;
	/// <summary>
	/// Counts machine button presses. A value of 1 starts the first stone fade and 2 starts the
	/// second, while any later press only disables the button again.
	/// </summary>
	private int machinecounter;
	/// <summary>
	/// Counts objectmove calls. Start makes the first call, so the object bounces in three times
	/// before the fourth call sends it away.
	/// </summary>
	private int objectcounter;

    private void Start()
    {        	
	machinecounter = 0;
		counter = 0;
		objectcounter = 0;
		// The machine button and its Arrow2 hint stay off until machinebtntrue runs, which happens
		// only after item1 has struck, dropped and the rop has risen.
		GameObject.Find("machine").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		this.objectmove();
		TsAdsManager.InitializeAdmobInterstitial();
    }
	
	public void objectmove()
	{
		this.objectcounter++;
		// Example: Start's call makes the count 1, and two more calls make it 2 and 3. Each of
		// these bounces the object back to its rest spot and ends in objectD. The fourth call
		// slides it off to x -10.8 and hands on to itemmove.
		if (this.objectcounter <= 3)
		{
			iTween.MoveTo(GameObject.Find("object"), iTween.Hash(new object[]
			{
				"x",
				0.5727654f,
				"y",
				1.05354f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.easeOutBounce,
				"oncomplete",
				"objectD",
				"oncompletetarget",
				base.gameObject
			}));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("object"), iTween.Hash(new object[]
			{
				"x",
				-10.8f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"itemmove",
				"oncompletetarget",
				base.gameObject
			}));
		}
	}
	
	private void objectD()
	{
		if (!GameObject.Find("object").GetComponent<Draggable>())
		{
			GameObject.Find("object").AddComponent<Draggable>();
		}
		GameObject.Find("object").GetComponent<BoxCollider>().enabled = true;
		// The jelly component is added only if missing, because this runs on each of the first
		// three returns. So is Draggable, above.
		if (!GameObject.Find("object").GetComponent<jellyeffect>())
		{
			GameObject.Find("object").AddComponent<jellyeffect>();
		}
		GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
	}

	private void itemmove()
	{
		iTween.MoveTo(GameObject.Find("item1"), iTween.Hash(new object[]
		{
			"x",
			-4.024458f,
			"y",
			-2.070638f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.spring,
			"oncomplete",
			"item1D",
			"oncompletetarget",
			base.gameObject
		}));
	}
	
	private void item1D()
	{
		GameObject.Find("item1").AddComponent<Draggable>();
		GameObject.Find("item1").AddComponent<jellyeffect>();
		GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();

	}
	
	public void moveitem()
	{
		// A pingPong loop fires oncomplete at the end of each swing. hammerstroke therefore runs
		// once per half-cycle, and the counter parity tells the down stroke from the return.
		iTween.RotateTo(GameObject.Find("item1"), iTween.Hash(new object[]
		{
			"z",
			-60f,
			"time",
			0.3f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"loopType",
			iTween.LoopType.pingPong,
			"oncomplete",
			"hammerstroke",
			"oncompletetarget",
			base.gameObject
		}));
	}
	
	private IEnumerator hammerstroke()
	{
		this.counter++;
		// Odd counts run the stroke. Even counts only silence the hammer and call
		// StopAllCoroutines, which ends every coroutine this component has started, including an
		// odd-count stroke still in its fade loop.
		if (this.counter % 2 != 0)
		{
			GameObject.Find("hammersound").GetComponent<AudioSource>().Play();
			// The loop exits only once crack1's alpha passes 1. crack1 and crack2 rise together by
			// 0.04 every 0.05 s, so from alpha 0 this takes about 26 ticks, roughly 1.3 seconds.
			// Color does not clamp, so the alpha ends slightly above 1.
			while (GameObject.Find("crack1").GetComponent<tk2dSprite>().color.a <= 1f)
			{
				yield return new WaitForSeconds(0.05f);
				GameObject.Find("crack1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("crack1").GetComponent<tk2dSprite>().color.a + 0.04f);
				GameObject.Find("crack2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("crack2").GetComponent<tk2dSprite>().color.a + 0.04f);
			}
			// Stopping the looping rotation and zeroing the local rotation sets item1 upright
			// before it drops to y -7. When that drop completes, it calls machinein.
			iTween.Stop(GameObject.Find("item1"));
			GameObject.Find("item1").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			iTween.MoveTo(GameObject.Find("item1"), iTween.Hash(new object[]
			{
				"x",
				-4.024458f,
				"y",
				-7f,
				"time",
				1f,
				"easetype",
				iTween.EaseType.linear,
				"oncomplete",
				"machinein",
				"oncompletetarget",
				base.gameObject
			}));
			GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
			GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
		}
		else
		{
			GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
			base.StopAllCoroutines();
		}
		yield break;
	}
	
	private void machinein()
	{
		// Raises rop to local y 6.91, the same height that changestones and changestones2 snap it
		// back to.
		iTween.MoveTo(GameObject.Find("rop"), iTween.Hash(new object[]
		{
			"y",
			6.91f,
			"time",
			1f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"machinebtntrue",
			"oncompletetarget",
			base.gameObject
		}));
	}
	
	private void machinebtntrue()
	{
		GameObject.Find("machine").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
	}
	
	private void machinebtn()
	{
		this.machinecounter++;
		if (this.machinecounter == 1)
		{
			base.StartCoroutine(this.changestones());
			GameObject.Find("zigzag").AddComponent<zigzag>();
			// This pingPong bob has no oncomplete, so it runs until changestones pauses it. The
			// second press resumes it instead of starting a new tween.
			iTween.MoveTo(GameObject.Find("rop"), iTween.Hash(new object[]
			{
				"y",
				5.58f,
				"time",
				0.4f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.linear,
				"looptype",
				iTween.LoopType.pingPong
			}));
		}
		if (this.machinecounter == 2)
		{
			base.StartCoroutine(this.changestones2());
			iTween.Resume(GameObject.Find("zigzag"));
			iTween.Resume(GameObject.Find("rop"));
		}
		// Disabling the button here means a second press is possible only after changestones calls
		// machinebtntrue again.
		GameObject.Find("machine").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
	}
	
	private IEnumerator changestones()
	{
		// From alpha 1, stone loses 0.015 per 0.05 s tick and falls below 0 after 67 ticks, about
		// 3.35 seconds. During that time stone1 gains 0.02 per tick, and the cracks fade at the
		// same rate as stone.
		while (GameObject.Find("stone").GetComponent<tk2dSprite>().color.a >= 0f)
		{
			yield return new WaitForSeconds(0.05f);
			GameObject.Find("stone").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stone").GetComponent<tk2dSprite>().color.a - 0.015f);
			GameObject.Find("stone1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stone1").GetComponent<tk2dSprite>().color.a + 0.02f);
			GameObject.Find("crack1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("crack1").GetComponent<tk2dSprite>().color.a - 0.015f);
			GameObject.Find("crack2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("crack2").GetComponent<tk2dSprite>().color.a - 0.015f);
		}
		iTween.Pause(GameObject.Find("zigzag"));
		iTween.Pause(GameObject.Find("rop"));
		// Snapping zigzag and rop to fixed local positions after pausing leaves the machine in one
		// pose between presses, whatever phase the bob had reached.
		GameObject.Find("zigzag").transform.localPosition = new Vector2(1.47f, -1.85f);
		GameObject.Find("rop").transform.localPosition = new Vector2(-0.9400001f, 6.91f);
		// Re-enables the button and the Arrow2 hint for the second press.
		this.machinebtntrue();
		yield break;
	}
	
	private IEnumerator changestones2()
	{
		// Uses the same per-tick steps as changestones: stone1 fades out while stone2 fades in.
		while (GameObject.Find("stone1").GetComponent<tk2dSprite>().color.a >= 0f)
		{
			yield return new WaitForSeconds(0.05f);
			GameObject.Find("stone1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stone1").GetComponent<tk2dSprite>().color.a - 0.015f);
			GameObject.Find("stone2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stone2").GetComponent<tk2dSprite>().color.a + 0.02f);
		}
		iTween.Pause(GameObject.Find("zigzag"));
		iTween.Pause(GameObject.Find("rop"));
		GameObject.Find("zigzag").transform.localPosition = new Vector2(1.47f, -1.85f);
		GameObject.Find("rop").transform.localPosition = new Vector2(-0.9400001f, 6.91f);
		// Once the second fade ends, zigzag slides off to x -10.26 and its completion starts the
		// camera pan.
		iTween.MoveTo(GameObject.Find("zigzag"), iTween.Hash(new object[]
		{
			"x",
			-10.26f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"cameramoveside",
			"oncompletetarget",
			base.gameObject
		}));
		GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();

		yield break;
	}
	
	private void cameramoveside()
	{
		// The camera pan leads to rodein and then to bowlD, and each step waits for the previous
		// tween to finish.
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash(new object[]
		{
			"x",
			1.77f,
			"time",
			2f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"rodein",
			"oncompletetarget",
			base.gameObject
		}));
	}
	
	private void rodein()
	{
		iTween.MoveTo(GameObject.Find("rode"), iTween.Hash(new object[]
		{
			"x",
			6.03f,
			"time",
			2f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"bowlD",
			"oncompletetarget",
			base.gameObject
		}));
	}
	
	private void bowlD()
	{
		// The bowl becomes draggable and Arrow3 appears. movebowl, which tips the bowl, is not
		// called by any method here.
		GameObject.Find("bowl").AddComponent<Draggable>();
		GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

	}
	
	public void movebowl()
	{
		iTween.RotateTo(GameObject.Find("bowl"), iTween.Hash(new object[]
		{
			"z",
			60.3f,
			"time",
			1f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.easeInOutElastic,
			"oncomplete",
			"dropwater",
			"oncompletetarget",
			base.gameObject
		}));
	}
	
	private void dropwater()
	{
		GameObject.Find("waterpar").GetComponent<ParticleSystem>().Play();
		// The water shrinks to zero scale over 2.5 s after a 0.5 s delay, so endwater runs about 3
		// s after the pour starts. The particles and sound play alongside this.
		iTween.ScaleTo(GameObject.Find("water"), iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			2.5f,
			"delay",
			0.5f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"endwater",
			"oncompletetarget",
			base.gameObject
		}));
		GameObject.Find("watersound").GetComponent<AudioSource>().Play();
		// The stone2-to-stone3 fade runs independently of the water tween. From alpha 1 it takes
		// about 3.35 s, so it can still be running after endwater begins.
		base.StartCoroutine(this.startwater());
	}
	
	private IEnumerator startwater()
	{
		while (GameObject.Find("stone2").GetComponent<tk2dSprite>().color.a >= 0f)
		{
			yield return new WaitForSeconds(0.05f);
			GameObject.Find("stone2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stone2").GetComponent<tk2dSprite>().color.a - 0.015f);
			GameObject.Find("stone3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stone3").GetComponent<tk2dSprite>().color.a + 0.02f);
		}
		yield break;
	}
	
	private void endwater()
	{
		// Tilting back to 0 ends in backbowl, which returns the bowl. Then outrode moves the rode
		// out and hands on to endscene.
		iTween.RotateTo(GameObject.Find("bowl"), iTween.Hash(new object[]
		{
			"z",
			0f,
			"time",
			1f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.easeInOutElastic,
			"oncomplete",
			"backbowl",
			"oncompletetarget",
			base.gameObject
		}));
		GameObject.Find("waterpar").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("watersound").GetComponent<AudioSource>().Stop();
		GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
	}
	
	private void backbowl()
	{
		iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash(new object[]
		{
			"x",
			-1.117659f,
			"y",
			-1.862973f,
			"time",
			1f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"outrode",
			"oncompletetarget",
			base.gameObject
		}));
	}
	
	private void outrode()
	{
		iTween.MoveTo(GameObject.Find("rode"), iTween.Hash(new object[]
		{
			"x",
			9.3f,
			"y",
			0.86f,
			"time",
			1f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"endscene",
			"oncompletetarget",
			base.gameObject
		}));
		GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();

	}
	
	public void endscene()
	{
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash(new object[]
		{
			"x",
			4.98f,
			"y",
			-1.3f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.easeOutBounce,
			"oncomplete",
			"nexteffect",
			"oncompletetarget",
			base.gameObject
		}));
		GameObject.Find("KYdustD").GetComponent<ParticleSystem>().Play();
		// Both task sounds start in the same frame as the dust particles, so they play over each
		// other.
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}
	
	private void nexteffect()
	{
		// Adds the arrow effect only once next has finished bouncing into place.
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	
	private void next()
	{
		// Loads Scene4 by name, which requires that scene to be listed in the build settings.
		Application.LoadLevel("Scene4");
	}
	
	private void Update()
	{
	}
}
