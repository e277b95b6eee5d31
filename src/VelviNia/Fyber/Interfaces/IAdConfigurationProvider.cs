/*
 * Exposes the active ad configuration, typed as AdManagerBase.AdConfiguration.
 */
using VelviNia.Fyber.Interfaces;

namespace VelviNia.Fyber.Interfaces
{
	public interface IAdConfigurationProvider
	{
		AdManagerBase.AdConfiguration ActiveConfiguration { get; }
	}
}
