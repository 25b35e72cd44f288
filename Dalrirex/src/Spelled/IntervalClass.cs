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

        /// <summary>
        /// Keeps the degree and rescales the alteration to the alteration fraction of TEdo.
        /// </summary>
        public static IIntervalClass<TEdo> InterpretIn<TEdo>(Spelling.IIntervalClass intervalClass)
            where TEdo : IEdo<TEdo>
            => New<TEdo>(intervalClass.ConformedDegreeChange, Edo.GetSingleton<TEdo>().ScaleAlteration(intervalClass.AlterationFraction, intervalClass.ConformedAlteration));
    }
}
