/*
 * A generic state machine over a value type such as an enum. Register maps a state to a function
 * that returns the next state, replacing any earlier mapping. Each Update call runs the function
 * for Current once. Current starts at default(TState), and a state with no function leaves the
 * machine where it is.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Common.Services
{
    public abstract class AbstractStateService<TState> where TState : struct, IConvertible
    {
        protected readonly Dictionary<TState, Func<TState, TState>> Processors;
        protected TState Current;

        protected AbstractStateService()
        {
            this.Processors = new Dictionary<TState, Func<TState, TState>>();
        }

        public virtual void Register(TState state, Func<TState, TState> func)
        {
            this.Processors[state] = func;
        }

        public virtual void Update()
        {
            if (!this.Processors.ContainsKey(this.Current))
            {
                return;
            }

            var func = this.Processors[this.Current];

            var result = func(this.Current);

            if (this.Current.Equals(result))
            {
                return;
            }

            // StateChanged runs before Current is assigned, so overrides still see the old value
            // in Current as well as both arguments.
            this.StateChanged(this.Current, result);

            this.Current = result;
        }

        public TState GetCurrent()
        {
            return this.Current;
        }

        public virtual void StateChanged(TState before, TState after)
        {
        }
    }
}
