using Dalrirex.Core;
namespace Dalrirex.Spelled
{
    public static class IntervalClass
    {
        /// <summary>
        /// Lets callers name only TEdo instead of spelling out the concrete generic type.
        /// </summary>
        public static IIntervalClass<TEdo> New<TEdo>(int degreeChange, int alteration)
            where TEdo : IEdo<TEdo>
            => new IntervalClass<TEdo>(degreeChange, alteration);
    }
}
