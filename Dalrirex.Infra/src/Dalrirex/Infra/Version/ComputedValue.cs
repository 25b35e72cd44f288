/*
 * Values computed lazily from a function. With no inputs, the function runs on the first read of
 * Value, and that result is kept from then on. With one to four inputs, VersionComputationBase
 * subscribes to the inputs, marks the cached result stale whenever one reports an update, and
 * recomputes on the next read. Each overload passes its inputs' current Value to func in parameter
 * order.
 */
using System;

namespace Dalrirex.Infra.Version
{
    public class ComputedValue<TRes> : IValue<TRes>
    {
        private readonly Func<TRes> _func;
        private TRes _value;

        public ComputedValue(Func<TRes> func)
        {
            _func = func;
        }

        /// <summary>
        /// -1 means not yet computed. Reading VersionId alone does not run _func, so it stays -1
        /// until Value is first read, and then it stays at 0.
        /// </summary>
        public int VersionId { get; private set; } = -1;
        /// <summary>
        /// This class never raises the event, so values that depend on a no-input ComputedValue are
        /// never marked stale through it.
        /// </summary>
        public event IValue.VersionUpdatedEventHandler? OnVersionUpdated;

        public TRes Value
        {
            get
            {
                // Computed on the first read only, whatever the result.
                if(VersionId < 0)
                {
                    // If _func throws, VersionId is still -1, so the next read calls _func again.
                    _value = _func();
                    ++VersionId;
                }
                return _value;
            }
        }

    }

    public class ComputedValue<T1, TRes> : VersionComputationBase<TRes>
    {
        private readonly Func<T1, TRes> _func;
        private readonly IValue<T1> _input1;

        public ComputedValue(Func<T1, TRes> func, IValue<T1> input1): base(input1)
        {
            _func = func;
            _input1 = input1;
        }

        /// <summary>
        /// Reading _input1.Value here brings that input up to date first when it is itself a
        /// computed value.
        /// </summary>
        protected override TRes ComputeValue()
            => _func(_input1.Value);
    }

    public class ComputedValue<T1, T2, TRes> : VersionComputationBase<TRes>
    {
        private readonly Func<T1, T2, TRes> _func;
        private readonly IValue<T1> _input1;
        private readonly IValue<T2> _input2;

        public ComputedValue(Func<T1, T2, TRes> func, IValue<T1> input1, IValue<T2> input2) : base(input1, input2)
        {
            _func = func;
            _input1 = input1;
            _input2 = input2;
        }

        protected override TRes ComputeValue()
            => _func(_input1.Value, _input2.Value);
    }

    public class ComputedValue<T1, T2, T3, TRes> : VersionComputationBase<TRes>
    {
        private readonly Func<T1, T2, T3, TRes> _func;
        private readonly IValue<T1> _input1;
        private readonly IValue<T2> _input2;
        private readonly IValue<T3> _input3;

        public ComputedValue(Func<T1, T2, T3, TRes> func, IValue<T1> input1, IValue<T2> input2, IValue<T3> input3) : base(input1, input2, input3)
        {
            _func = func;
            _input1 = input1;
            _input2 = input2;
            _input3 = input3;
        }

        protected override TRes ComputeValue()
            => _func(_input1.Value, _input2.Value, _input3.Value);
    }

    public class ComputedValue<T1, T2, T3, T4, TRes> : VersionComputationBase<TRes>
    {
        private readonly Func<T1, T2, T3, T4, TRes> _func;
        private readonly IValue<T1> _input1;
        private readonly IValue<T2> _input2;
        private readonly IValue<T3> _input3;
        private readonly IValue<T4> _input4;

        public ComputedValue(Func<T1, T2, T3, T4, TRes> func, IValue<T1> input1, IValue<T2> input2, IValue<T3> input3, IValue<T4> input4) : base(input1, input2, input3, input4)
        {
            _func = func;
            _input1 = input1;
            _input2 = input2;
            _input3 = input3;
            _input4 = input4;
        }

        protected override TRes ComputeValue()
            => _func(_input1.Value, _input2.Value, _input3.Value, _input4.Value);
    }

}
