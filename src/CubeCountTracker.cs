/*
 * Tracks a weighted cube count and the cube limit for the selected entry, and pushes both to
 * listeners. OnFrameworkInitialized subscribes to index selection, entry lists and cube add and
 * remove events, so the injected providers must be set first. Index and entry updates meet in
 * UpdateLimits, which stays silent until both have arrived. Cube events adjust the count by each
 * cube type's weight and notify count listeners at once.
 */
using Svelto.Context;
using Svelto.IoC;
using System;
using System.Collections.Generic;

internal sealed class CubeCountTracker : IWaitForFrameworkInitialization, IUintListeners
{
	IList<RangeEntry> _ranges;
	/// <summary>
	/// uint.MaxValue marks that no index has been selected yet, and UpdateLimits does nothing while
	/// it holds that value.
	/// </summary>
	uint _currentIndex = uint.MaxValue;
	uint _currentLimit = int.MaxValue;
	uint _maxLimit = int.MaxValue;
	bool _limitsReady;
	uint _cubeCount;
	/// <summary>
	/// Both events start with an empty handler, so they can be invoked without a null check even
	/// when nobody has subscribed.
	/// </summary>
	event Action<uint, uint> _onLimitsChanged = (current, max) => { };
	event Action<uint> _onCountChanged = count => { };
	ISelectionSource _indexSource;
	EntrySource _entrySource;
	CubeEventSource _cubeEventSource;
	CubeTypeDatabase _cubeWeights;

	public void OnFrameworkInitialized()
	{
		IndexSourceProvider.AddSelectionListener(OnIndexChanged);
		EntrySourceProvider.RequestEntries(OnEntriesChanged);
		CubeEventSourceProvider.AddCubeAddedListener((position, cube) =>
		{
			if (cube != null)
			{
				CubeTypeID cubeType = cube.GetCubeData().GetTypeInfo().cubeType;
				_cubeCount += CubeWeightProvider.GetCubeWeight(cubeType);
				_onCountChanged(_cubeCount);
			}
		});
		CubeEventSourceProvider.AddCubeRemovedListener(OnCubeRemoved);
	}

	[Inject]
	public ISelectionSource IndexSourceProvider
	{
		private get { return _indexSource; }
		set { _indexSource = value; }
	}

	[Inject]
	public EntrySource EntrySourceProvider
	{
		private get { return _entrySource; }
		set { _entrySource = value; }
	}

	[Inject]
	public CubeEventSource CubeEventSourceProvider
	{
		private get { return _cubeEventSource; }
		set { _cubeEventSource = value; }
	}

	[Inject]
	public CubeTypeDatabase CubeWeightProvider
	{
		private get { return _cubeWeights; }
		set { _cubeWeights = value; }
	}

	public void AddUintPairListener(Action<uint, uint> listener)
	{
		_onLimitsChanged += listener;
		// Late subscribers get the current limits at once if they are already known; count
		// listeners get no such replay and wait for the next change.
		if (_limitsReady)
		{
			listener(_currentLimit, _maxLimit);
		}
	}

	public void AddUintListener(Action<uint> listener)
	{
		_onCountChanged += listener;
	}

	public void RemoveUintPairListener(Action<uint, uint> listener)
	{
		_onLimitsChanged -= listener;
	}

	public void RemoveUintListener(Action<uint> listener)
	{
		_onCountChanged -= listener;
	}

	void OnIndexChanged(uint index)
	{
		_currentIndex = index;
		UpdateLimits();
	}

	void OnEntriesChanged(IList<RangeEntry> ranges)
	{
		_ranges = ranges;
		UpdateLimits();
	}

	void OnCubeRemoved(Byte3 position, CubeBlock cube)
	{
		if (cube != null)
		{
			CubeTypeID cubeType = cube.GetCubeData().GetTypeInfo().cubeType;
			_cubeCount -= CubeWeightProvider.GetCubeWeight(cubeType);
			_onCountChanged(_cubeCount);
		}
	}

	void UpdateLimits()
	{
		if (_currentIndex != uint.MaxValue && _ranges != null)
		{
			_limitsReady = true;
			// Example: with maxCubes of 100, 200 and 400, index 1 gives a current limit of 200 and
			// a max of 400, while index 5 is logged and falls back to 400.
			if ((int)_currentIndex < _ranges.Count)
			{
				_currentLimit = _ranges[(int)_currentIndex].maxCubes;
			}
			else
			{
				RemoteLogger.LogErrorDetails("Cube limit index out of range", "Index: " + _currentIndex.ToString(), null, null);
				_currentLimit = _ranges[_ranges.Count - 1].maxCubes;
			}
			// The last entry is taken as the overall maximum, so the list must hold at least one
			// entry; count listeners are also refreshed after every limits update.
			_maxLimit = _ranges[_ranges.Count - 1].maxCubes;
			_onLimitsChanged(_currentLimit, _maxLimit);
			_onCountChanged(_cubeCount);
		}
	}
}
