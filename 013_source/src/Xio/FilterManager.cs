using System;
using System.Collections;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Manager of the set of filter conditions.
	/// </summary>
	public class FilterManager
	{
		private ArrayList	_filters;
		private bool		_inUse;
		private int			_trainingWheels;
	
        /// <summary>
        /// creates a new set of filtering conditions
        /// </summary>
		public FilterManager()
		{
			_trainingWheels = 0;
			_inUse = false;
			_filters = new ArrayList();
		}

        /// <summary>
        /// boolean representing whether or not it is in use
        /// </summary>
        /// <returns>true if it is in use, false otherwise</returns>
		public bool InUse()
		{
			// While training wheels remain, each call returns true, clears _inUse and counts down.
			// For example, AddTrainingWheels(2) gives true twice, then false unless a filter is
			// added again.
			int	train;
			
			train = _trainingWheels;
			if (train > 0)
			{
				_inUse = false;
				_trainingWheels = train - 1;
				return true;
			}
			return _inUse;
		}

        /// <summary>
        /// clear all filters associated with this record
        /// </summary>
		public void ClearFilter()
		{
			_inUse = false;
			// Also cancels any remaining training wheels.
			_filters = new ArrayList();
			_trainingWheels = 0;
		}

        /// <summary>
        /// adds an additional filter for this field
        /// </summary>
        /// <param name="filter">the filter to add</param>
		public void AddFilter(ValueFilter filter)
		{
			_inUse = true;
			if (_filters == null)
				_filters = new ArrayList();
			_filters.Add(filter);
		}

		/// <summary>
		/// Replaces any remaining count rather than adding to it.
		/// </summary>
		public void AddTrainingWheels(int count)
		{
			_trainingWheels = count;
		}

        /// <summary>
        /// evaluates the filters against the given record
        /// </summary>
        /// <param name="record">record to evaluate</param>
        /// <returns>true if the record matches all the filter conditions, false otherwise</returns>
		public unsafe bool EvaluateRecord(BaseRecord record)
		{
			// Filters form OR-ed groups. A filter marked And is AND-ed with the filters after it
			// while they are marked And, including the first non-And filter that ends the run. For
			// example, A(And), B, C gives (A and B) or C. The loop stops at the first passing
			// group, and an empty list returns false. Every stored filter must be a
			// ValueFilterInternal, or the cast throws.
			int				indexer;
			bool			evaluation;
			bool			result = true;
			ValueFilterInternal	internalFilter;
			
			evaluation = false;
			indexer = 0;
			if (indexer < _filters.Count)
			{
				do {
					internalFilter = (ValueFilterInternal)_filters[indexer];
					if (internalFilter._connector == FilterConnector.filterConnectionAnd)
					{
						bool passed = internalFilter.EvaluateFilter(record);
						if (internalFilter._connector == FilterConnector.filterConnectionAnd)
						{
							do {
								indexer ++;
								if (indexer >= _filters.Count)
									break;
								internalFilter = (ValueFilterInternal)_filters[indexer];
								// &= does not short-circuit, so every filter in a run is evaluated
								// even after one fails.
								passed &= internalFilter.EvaluateFilter(record);
							} while (internalFilter._connector == FilterConnector.filterConnectionAnd);
						}
						evaluation = evaluation || passed;
						if (evaluation == result)
							break;
					}
					else
					{
						evaluation = internalFilter.EvaluateFilter(record) || evaluation;
						if (evaluation == result)
							break;
					}
					indexer ++;
				} while (indexer < _filters.Count);
			}
			return evaluation;
		}
		
        /// <summary>
        /// gets an integer representing the type of comparison to do
        /// </summary>
        /// <param name="valueFilter">the filter on which to check the comparison type</param>
		public unsafe int GetComparisonOperator(ValueFilter valueFilter)
		{
			if (valueFilter == null)
				return 0;
			// Compare operator values 1 to 5 map to 3, 1, 4, 2, 5; null or any other value gives
			// 0.
			switch ((int)valueFilter._compareOperator - 1)
			{
				case 0:
					return 3;
				case 1:
					return 1;
				case 2:
					return 4;
				case 3:
					return 2;
				case 4:
					return 5;
				default:
					return 0;
			}
		}
	}
}
