// Stand-in for the Unity engine (UnityEngine.SceneManagement, UnityEngine.AsyncOperation): scene
// loads built by what the host registered (Host.RegisterScene), single or additive.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        private bool m_AllowSceneActivation = true;
        // Scene loads only.
        internal string sceneName;
        internal LoadSceneMode mode;
        internal int requestFrame;
        private int steps;

        internal AsyncOperation(bool done)
        {
            m_IsDone = done;
            m_Progress = done ? 1f : 0f;
        }

        // A scene load rises to 0.9 (a step per read or frame, as if loading in the background) and
        // stays there until activation is allowed.
        public float progress
        {
            get
            {
                Rise();
                return m_Progress;
            }
        }

        public bool allowSceneActivation
        {
            get { return m_AllowSceneActivation; }
            set { m_AllowSceneActivation = value; }
        }

        internal void Rise()
        {
            if (!m_IsDone && steps < 9)
            {
                steps++;
                m_Progress = steps / 10f;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Additive = 1
    }

    public class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, (LoadSceneMode)0);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null || !Host.HasScene(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation op = new AsyncOperation(false);
            op.sceneName = sceneName;
            op.mode = mode;
            op.requestFrame = Host.frame;
            Host.pendingLoads.Add(op);
            return op;
        }

        // End of frame: loads complete in order, at the earliest in the frame after the request; one not
        // allowed to activate holds back the rest.
        internal static void ProcessLoads()
        {
            while (Host.pendingLoads.Count > 0)
            {
                AsyncOperation op = Host.pendingLoads[0];
                op.Rise();
                if (!op.allowSceneActivation || Host.frame <= op.requestFrame)
                {
                    return;
                }
                Host.pendingLoads.RemoveAt(0);
                if (op.mode != LoadSceneMode.Additive)
                {
                    foreach (GameObject root in Host.Roots())
                    {
                        if (!root.dontDestroyOnLoad)
                        {
                            Host.DestroyNow(root);
                        }
                    }
                }
                Host.ActiveScene = op.sceneName;
                Host.BuildScene(Host.SceneBuilder(op.sceneName));
                op.m_Progress = 1f;
                op.m_IsDone = true;
            }
        }
    }
}
