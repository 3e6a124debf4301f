/*
 * Wraps another configurator and keeps the validator map it builds for each type, so the first
 * request for a type builds the map and later requests get that same dictionary instance, which
 * all callers share.
 */
using System;
using System.Collections.Generic;
using norteNia.Validation;
using norteNia.Validation.Validators;

namespace norteNia.Integration.Validation
{
    /// <summary>
    /// Builds the validators of each type once, through the given configurator, and hands out the same
    /// map afterwards.
    /// </summary>
    public class EntityValidatorsCache : IValidatorConfigurator
    {
        private readonly IValidatorConfigurator configurator;
        private readonly Dictionary<Type, Dictionary<string, Validator[]>> cache = new Dictionary<Type, Dictionary<string, Validator[]>>();

        public EntityValidatorsCache(IValidatorConfigurator configurator)
        {
            this.configurator = configurator;
        }

        public IPropertyProvider PropertyProvider
        {
            get { return configurator.PropertyProvider; }
        }

        public Dictionary<string, Validator[]> GetValidators(Type type)
        {
            // Checking and filling under one lock means concurrent first calls for a type build
            // its map only once.
            lock (cache)
            {
                if (!cache.ContainsKey(type))
                {
                    cache[type] = configurator.GetValidators(type);
                }
                return cache[type];
            }
        }
    }
}
