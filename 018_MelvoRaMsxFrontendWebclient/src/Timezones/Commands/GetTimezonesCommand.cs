/*
 * Field-less MediatR request whose handler returns the system time zones as Timezone objects.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MediatR;
using Microsoft.Extensions.Options;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Timezones.Commands
{
    public class GetTimezonesCommand : IRequest<IEnumerable<Timezone>>
    {
    }
}
