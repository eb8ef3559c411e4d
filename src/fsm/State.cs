/*
 * A state stores its name, its owning machine, three optional callbacks and its outgoing
 * transitions. Add builds a transition of any EventTransition subtype, links it from this state to
 * the target, appends it and returns it so the caller can set more fields.
 */
using System;
using System.Collections.Generic;

namespace fsm
{
    /// <summary>
    /// 状态机的一个状态。onEnter/onExit 收到 (来源状态, 目标状态, 事件)，onAction 在状态机 Update 时每帧执行。
    /// </summary>
    public class State
    {
        public string name;
        public StateMachine machine;
        public Action<State, State, Event> onEnter;
        public Action<State, State, Event> onExit;
        public Action<State> onAction;
        public List<EventTransition> transitions = new List<EventTransition>();

        public State(string _name, StateMachine _machine)
        {
            name = _name;
            machine = _machine;
        }

        /// <summary>
        /// 加一条转换：本状态收到 _eventID 时转到 _target（可以是自己，那样会先退出再进入）。
        /// </summary>
        public T Add<T>(State _target, int _eventID) where T : EventTransition, new()
        {
            T trans = new T();
            trans.source = this;
            trans.target = _target;
            trans.eventID = _eventID;
            // StateMachine.Send searches this list with Find, so when two transitions share an
            // event id, the one added first wins.
            transitions.Add(trans);
            return trans;
        }
    }
}
