/*
 * Factory entry points for versioned values. Constant and Variable both build a Variable, but
 * Constant returns it only as IValue, hiding whatever Variable adds beyond that interface. Compute
 * picks the ComputedValue overload that matches the number of inputs. With zero inputs it is
 * computed once on first read; with one to four it is recomputed after any input reports an
 * update.
 */
using System;

namespace Dalrirex.Infra.Version
{
    public static class Versionned
    {
        public static IValue<TVal> Constant<TVal>(TVal value)
            => new Variable<TVal>(value);
        public static Variable<TVal> Variable<TVal>(TVal value)
            => new Variable<TVal>(value);
        public static IValue<TRes> Compute<TRes>(Func<TRes> func)
            => new ComputedValue<TRes>(func);
        public static IValue<TRes> Compute<T1, TRes>(Func<T1, TRes> func, IValue<T1> input1)
            => new ComputedValue<T1, TRes>(func, input1);
        public static IValue<TRes> Compute<T1, T2, TRes>(Func<T1, T2, TRes> func, IValue<T1> input1, IValue<T2> input2)
            => new ComputedValue<T1, T2, TRes>(func, input1, input2);
        public static IValue<TRes> Compute<T1, T2, T3, TRes>(Func<T1, T2, T3, TRes> func, IValue<T1> input1, IValue<T2> input2, IValue<T3> input3)
            => new ComputedValue<T1, T2, T3, TRes>(func, input1, input2, input3);
        public static IValue<TRes> Compute<T1, T2, T3, T4, TRes>(Func<T1, T2, T3, T4, TRes> func, IValue<T1> input1, IValue<T2> input2, IValue<T3> input3, IValue<T4> input4)
            => new ComputedValue<T1, T2, T3, T4, TRes>(func, input1, input2, input3, input4);
    }
}
