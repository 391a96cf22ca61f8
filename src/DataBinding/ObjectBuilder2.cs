// Split from DataBinding/IBindingManager.cs: Unity 2's builder API, which Unity 5.11
// does not have (see the csproj).
namespace Microsoft.Practices.ObjectBuilder2
{
  using System;

  public enum BuilderStage
  {
    PreCreation,
    Creation,
    Initialization,
    PostInitialization,
  }

  internal delegate void DynamicBuildPlanMethod(IBuilderContext context);

  public interface IBuildKeyMappingPolicy : IBuilderPolicy
  {
    NamedTypeBuildKey Map(NamedTypeBuildKey buildKey, IBuilderContext context);
  }

  public interface IBuildPlanCreatorPolicy : IBuilderPolicy
  {
    IBuildPlanPolicy CreatePlan(IBuilderContext context, NamedTypeBuildKey buildKey);
  }
}
