// Stand-in for the Unity engine (UnityEngine): coroutines (Coroutine and the scheduler behind StartCoroutine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int readyFrame;
        internal double readyTime;
        internal Coroutine waitFor;
    }

    internal static class Coroutines
    {
        static List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            running.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Engine.Report(e); more = false; }
            if (!more) { Finish(co); return; }
            object y = co.routine.Current;
            co.waitFor = null;
            co.readyFrame = Time.frames + 1;
            co.readyTime = 0;
            // Seconds are counted here as frames at a fixed 30 per second, while Unity's
            // WaitForSeconds uses scaled game time.
            if (y is WaitForSeconds w) co.readyTime = Time.frames / 30.0 + w.seconds - 1e-6;
            else if (y is Coroutine c) co.waitFor = c;
            else if (y is IEnumerator e) co.waitFor = Start(co.owner, e);
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            running.Remove(co);
        }

        internal static void Tick()
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done) continue;
                // Only destruction ends a coroutine here; Unity also stops them when the owner's
                // GameObject is deactivated.
                if (co.owner.destroyed) { Finish(co); continue; }
                if (Time.frames < co.readyFrame || Time.frames / 30.0 < co.readyTime) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                Advance(co);
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running.ToArray())
                if (co.owner == (object)owner) Finish(co);
        }

        internal static void Clear()
        {
            foreach (Coroutine co in running) co.done = true;
            running.Clear();
        }
    }
}
