/*
 * Base class for values derived from other IValue instances. The constructor subscribes to every
 * dependency's update event. An update marks the cached result stale and forwards the event to
 * this value's own listeners, so staleness spreads down a chain at once while recomputation waits
 * for the next read of Value or VersionId.
 */
using System;

namespace Dalrirex.Infra.Version
{
    public abstract class VersionComputationBase<TRes> : IValue<TRes>, IDisposable
    {
        /// <summary>
        /// Starts at -1, so the first computation gives version 0, and each recompute after that
        /// adds one.
        /// </summary>
        int _versionId = -1;
        IValue[] _dependencies;
        bool _isUpToDate;
        TRes _value;

        protected abstract TRes ComputeValue();

        public event IValue.VersionUpdatedEventHandler? OnVersionUpdated;

        public VersionComputationBase(params IValue[] dependencies)
        {
            _dependencies = dependencies;
            foreach (var dep in dependencies)
            {
                dep.OnVersionUpdated += HandleVersionUpdated;
            }
        }

        /// <summary>
        /// Unsubscribes, so dependencies stop marking this instance stale and no longer hold a
        /// reference to it through their events.
        /// </summary>
        public void Dispose()
        {
            foreach (var dep in _dependencies)
            {
                dep.OnVersionUpdated -= HandleVersionUpdated;
            }
        }

        public int VersionId
        {
            get { EnsureValuesAreUpToDate(); return _versionId; }
        }

        public TRes Value
        {
            get { EnsureValuesAreUpToDate(); return _value; }
        }

        private void EnsureValuesAreUpToDate()
        {
            if (!_isUpToDate)
            {
                _value = ComputeValue();
                _versionId++;
                _isUpToDate = true;
            }
        }

        private void HandleVersionUpdated(object sender)
        {
            // The event is forwarded even when the value is already stale, so listeners hear about
            // every dependency update.
            _isUpToDate = false;
            OnVersionUpdated?.Invoke(this);
        }
    }   
}
