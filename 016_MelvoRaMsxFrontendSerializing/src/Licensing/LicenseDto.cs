/*
 * Flattens an ILicense into a settable DTO, turning each feature into a FeatureDto and copying the
 * title, customer, serial, product, release, domain, tenant and both license dates. The
 * parameterless constructor leaves every field at its default except Features.
 */
using MelvoRa.Cymerel.Licensing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Serializing.Licensing
{
    public class LicenseDto
    {
        /// <summary>
        /// Starts as an empty list, so an instance from the parameterless constructor has no null
        /// feature list until a caller assigns one.
        /// </summary>
        public List<FeatureDto> Features { get; set; } = new List<FeatureDto>();

        public LicenseDto() { }
        public LicenseDto(ILicense license)
        {
            Features = license.Features.Select(f => new FeatureDto(f)).ToList();
            Title = license.Title;
            Customer = license.Customer;
            SerialNumber = license.SerialNumber;
            MsgSys = license.MsgSys;
            ProductId = license.ProductId;
            Release = license.Release;
            Domain = license.Domain;
            LicenseStartDate = license.LicenseStartDate.DateTime;
            LicenseEndDate = license.LicenseEndDate.DateTime;
            TenantId = license.TenantId;
        }
        
        public string Title { get; set; } 
        public string Customer { get; set; } 
        public string SerialNumber { get; set; } 
        public string MsgSys { get; set; } 
        public string ProductId { get; set; }
        public string Release { get; set; }
        /// <summary>
        /// Domain has no setter, so only the ILicense constructor assigns it.
        /// </summary>
        public string Domain { get; }
        public DateTime? LicenseStartDate { get; set; }
        public DateTime? LicenseEndDate { get; set; }
        public string TenantId { get; set; }
    }
}
