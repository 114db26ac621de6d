/*
 * Finds the attachment-view baseline row of the user named by the filter and reports its metric
 * value. Add keeps the first row whose sender equals the filter's user id, ignoring case. GetData
 * throws ExceptionNotFound if no such row was found.
 */
using System;
using System.Collections.Generic;
using DBSchema;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Baseline;

public class BaselineDataSingleUserAtta : IBaselineDataAtta
{
    readonly DlpFilterBaselineUser _filter;
    DLPBaselineAttaView _object;

    public BaselineDataSingleUserAtta(DlpFilterBaselineUser filter)
    {
        _filter = filter;
    }

    public void Add(IEnumerable<DLPBaselineAttaView> col)
    {
        foreach (DLPBaselineAttaView entity in col)
        {
            // The null check keeps the first match, but the loop still visits every remaining row,
            // unlike the early return in the non-attachment form.
            if (_object == null && String.Equals(entity.Sender, _filter.UserId, StringComparison.InvariantCultureIgnoreCase))
            {
                _object = entity;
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
        return new DlpBaselineData(_filter.MetricName, value);
    }
}
