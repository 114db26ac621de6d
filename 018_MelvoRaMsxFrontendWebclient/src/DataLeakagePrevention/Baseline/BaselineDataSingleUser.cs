/*
 * Finds the baseline row for the single user named by the filter and reports that row's metric
 * value. Add keeps the first row whose sender equals the filter's user id, ignoring case. GetData
 * throws ExceptionNotFound if Add never found one.
 */
using System;
using System.Collections.Generic;
using DBSchema;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Baseline;

public class BaselineDataSingleUser : IBaselineData
{
    readonly DlpFilterBaselineUser _filter;
    DLPBaseline _object;

    public BaselineDataSingleUser(DlpFilterBaselineUser filter)
    {
        _filter = filter;
    }

    public void Add(IEnumerable<DLPBaseline> col)
    {
        foreach (DLPBaseline entity in col)
        {
            // Once a row is held, each call returns at once, so later rows and later batches are
            // ignored.
            if (_object != null) {
                return;
            }
            if (String.Equals(entity.Sender, _filter.UserId, StringComparison.InvariantCultureIgnoreCase))
            {
                _object = entity;
                return;
            }
        }
    }

    public DlpBaselineData GetData()
    {
        if (_object == null)
        {
            throw new ExceptionNotFound($"No baseline found for user '{_filter.UserId}' (metric: {_filter.MetricName}).");
        }
        long value;
        _filter.SE.GetData<long>(_object, out value);
        // This result holds one value, not an accumulation.
        return new DlpBaselineData(_filter.MetricName, value);
    }
}
