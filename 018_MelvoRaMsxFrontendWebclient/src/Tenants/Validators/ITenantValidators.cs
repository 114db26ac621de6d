using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

/// <summary>Validates a tenant before it is saved.</summary>
public interface ITenantValidator<in T> : IValidator<T> { }

/// <summary>Validates the Azure directory connection of a tenant.</summary>
public interface IDirectoryConnectionAzureValidator<in T> : IValidator<T> { }

/// <summary>Validates a custom property of an LDIF export.</summary>
public interface ILdifCustomPropertyValidator<in T> : IValidator<T> { }

/// <summary>Validates an LDIF export configuration.</summary>
public interface ILdifExportConfigValidator<in T> : IValidator<T> { }

/// <summary>Validates a regex replace action of an LDIF export.</summary>
public interface ILdifRegexReplaceActionValidator<in T> : IValidator<T> { }
