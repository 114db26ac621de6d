/*
 * Supplies text resolver configurations for images, conditions and variables, the latter two
 * selectable for HTML or text, plus a personal resolver.
 */
using MelvoRa.Cymerel.Resolver;

namespace MelvoRa.Msx.Frontend.Webclient.Commons {

public interface ITextResolverFactory {
  TextResolverServices.Configuration GetConfigurationImg();
  ITextResolver GetPersonalResolver();

  TextResolverServices.Configuration GetConfigurationCond(bool html);

  TextResolverServices.Configuration GetConfigurationVar(bool html);
}

}
