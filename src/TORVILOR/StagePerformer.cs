/*
 * Runs a state machine of named stages, with "None" meaning no stage. SetNextStage queues a
 * switch, and Update either performs that switch (exit the old stage, reset TickTime, record
 * LastStage, enter the new one) or else adds time to the current stage and calls its update. A
 * switch uses a whole Update call, so the new stage's first update comes on the next call.
 */
using System.Collections.Generic;

namespace TORVILOR
{
public class StagePerformer
{
    protected Stage mCurStage;
    protected string mNextStage = "None";
    protected Dictionary<string, Stage> mStages = new Dictionary<string, Stage>();


    /// <summary>
    /// Calls no exit handler on the current stage and leaves any queued mNextStage in place.
    /// </summary>
    public void Clear()
    {
        mCurStage = null;
        mStages.Clear();
    }


    public void Update(float deltaTime)
    {
        if (mNextStage != "None")
        {
            // Throws KeyNotFoundException if the queued name was never added.
            mStages[mNextStage].LastStage = mCurStage == null ? "None": mCurStage.Name;
            mStages[mNextStage].TickTime = 0;
            // Saving and restoring the name means any value written to mNextStage during
            // OnNotifyExit is overwritten.
            string temp = mNextStage;
            if (mCurStage != null)
            {
                mCurStage.OnNotifyExit();
            }
            mNextStage = temp;
            mCurStage = mStages[mNextStage];
            mNextStage = "None";
            mCurStage.OnNotifyEnter();
        }
        else if (mCurStage != null)
        {
            mCurStage.TickTime += deltaTime;
            mCurStage.OnNotifyUpdate();
        }
    }

    /// <summary>
    /// Dictionary.Add throws if a stage with this name already exists.
    /// </summary>
    public Stage Add(string name, Stage stage)
    {
        stage.Name = name;
        stage.Performer = this;
        mStages.Add(name, stage);
        return stage;
    }

    public Stage Add(string name, EventStage onEnter, EventStage onUpdate, EventStage onExit)
    {
        Stage stage = new Stage();
        stage.OnEnter  += onEnter;
        stage.OnUpdate += onUpdate;
        stage.OnExit   += onExit;
        return Add(name, stage);
    }

    public void Remove(string name)
    {
        mStages.Remove(name);
    }


    public string GetCurStage()
    {
        return mCurStage == null ? "None" : mCurStage.Name;
    }

    public Stage GetCurStageInstance()
    {
        return mCurStage;
    }

    /// <summary>
    /// Asking for the current stage again does nothing; "None" exits the current stage right away
    /// instead of waiting for the next Update.
    /// </summary>
    public void SetNextStage(string name)
    {
        if (name != GetCurStage())
        {
            mNextStage = name;

            if (mNextStage == "None")
            {
                if (mCurStage != null)
                {
                    mCurStage.OnNotifyExit();
                }
                mNextStage = "None";
                mCurStage = null;
            }
        }
    }

}
}
