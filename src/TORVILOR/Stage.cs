namespace TORVILOR
{
    public delegate void EventStage(Stage sender);

    /// <summary>
    /// One state of a StagePerformer: its events are raised when the performer enters, updates and
    /// exits it.
    /// </summary>
    public class Stage
    {
        public string Name;
        /// <summary>
        /// Name of the stage left to enter this one ("None" if none).
        /// </summary>
        public string LastStage = "None";
        /// <summary>
        /// Seconds spent in this stage since it was entered.
        /// </summary>
        public float TickTime;
        public StagePerformer Performer;

        public event EventStage OnEnter;
        public event EventStage OnUpdate;
        public event EventStage OnExit;

        public virtual void OnNotifyEnter()
        {
            if (OnEnter != null)
            {
                OnEnter(this);
            }
        }

        public virtual void OnNotifyUpdate()
        {
            if (OnUpdate != null)
            {
                OnUpdate(this);
            }
        }

        public virtual void OnNotifyExit()
        {
            if (OnExit != null)
            {
                OnExit(this);
            }
        }
    }
}
