/*
 * Drives a legacy ParticleEmitter through a start-delay, emit and finish cycle. Awake turns
 * emission off. Update waits StartDelayTime, switches emission on, counts up to EmitTime and then
 * calls Stop, which halts emission and can destroy the object after DestoryDelay. Generate
 * instantiates a prefab and attaches it under a parent.
 */
using System.Timers;
using UnityEngine;


[RequireComponent(typeof(ParticleEmitter))]
public class ParticleControl : MonoBehaviour {

	public enum ParticleState{
		ParticleStateStart = 0,
		ParticleStateEmitting = 1,
		ParticleStateFinish = 2,
	}

	public float StartDelayTime = 0.0f;
	public float EmitTime = 0.0f;
	public float DestoryDelay = 2.0f;
    public bool IsAutoDestroy = true;
	protected float mCurrentDelayTime = 0.0f;
	protected float mCurrentEmitTime = 0.0f;
	protected ParticleEmitter mEmiter;
	protected ParticleState mState;
	public static ParticleControl Generate(GameObject parent, Vector3 offset, string particleName)
	{

		// The prefab path repeats the name, so "spark" loads "Particles/spark/spark".
		GameObject newGo = (Instantiate(Resources.Load("Particles/"+particleName+"/"+particleName)) as GameObject);
		newGo.transform.parent = parent.transform;
		newGo.transform.localScale = Vector3.one;
		newGo.transform.localRotation = Quaternion.identity;
		newGo.transform.localPosition = offset;
		newGo.layer = parent.layer;
		
		ParticleControl sp = newGo.GetComponent<ParticleControl>();
		if (sp == null)
		{
			sp = newGo.AddComponent<ParticleControl>();
		}
		return sp;
	}

	void Awake () {
		mCurrentDelayTime = 0.0f;
		mCurrentEmitTime = 0.0f;
		mEmiter = this.GetComponent<ParticleEmitter>();
        mEmiter.emit = false;
        mState = ParticleState.ParticleStateStart;
	}

    /// <summary>
    /// This overload skips any start delay and begins emitting at once.
    /// </summary>
    public void Emit(float duration)
    {
        mCurrentEmitTime = 0.0f;
        EmitTime = duration;
		mEmiter.emit = true;
		mState = ParticleState.ParticleStateEmitting;
	}

    public void Pause()
    {
        this.mEmiter.emit = false;
    }

    public void Resume()
    {
        // A Resume during the delay phase is undone by the next Update, which keeps emission off
        // until the delay ends.
        this.mEmiter.emit = true;
    }

	public void Emit(float delay, float duration)
	{
        mCurrentEmitTime = 0.0f;
        EmitTime = duration;
		StartDelayTime = delay;
		mCurrentDelayTime = 0.0f;
		mState = ParticleState.ParticleStateStart;
	}

	public void Stop()
	{
		mState = ParticleState.ParticleStateFinish;
		mEmiter.emit = false;
        if (IsAutoDestroy)
        {
		    // The delay lets particles that were already emitted finish before the object goes
		    // away.
		    Destroy (this.gameObject, DestoryDelay);
        }
	}

	void Update () {

		switch (mState) {
		case ParticleState.ParticleStateStart:
			if (mCurrentDelayTime < StartDelayTime) {
				mCurrentDelayTime += Time.deltaTime;
				this.mEmiter.emit = false;
			} else {
				mEmiter.emit = true;
				mState = ParticleState.ParticleStateEmitting;
			}
			break;
		case ParticleState.ParticleStateEmitting:
			// An EmitTime under 0.01 means emit until Stop is called; with the defaults of 0, the
			// emitter starts on the first frame and never stops itself.
			if (EmitTime < 0.01f) {
				return;
			}
			// Time is checked before it is added, so with EmitTime 1, Stop runs on the first frame
			// after the total reaches 1.
			if (mCurrentEmitTime < EmitTime) {
				mCurrentEmitTime += Time.deltaTime;
			}else{
				Stop();
			}
			break;
		case ParticleState.ParticleStateFinish:
			break;
		}
		
	}
}
