/*
 * Implements IServiceCollection over a dictionary keyed by Type, so each service type maps to at
 * most one instance.
 */
using System;
using System.Collections.Generic;

using com.mivenia.framework.common.services.interfaces;

namespace com.mivenia.framework.common.services
{
    /// <summary>
    /// Service Node
    /// </summary>
    public partial class ServiceNode : IServiceCollection
    {
        private readonly Dictionary<Type, object> services;
    }
}
