// Namespaces that files of this part name only in using directives and that no folder holds; no type of
// theirs is used here, so they stay empty.
namespace galdaLio.MarketStrategy { }
// The option evaluator's input panel (ctlOptionEvaluatorStandAlone.Construction.cs) names the namespaces of 023's other
// version; the classes it uses from them are built in elbeRen.
namespace elbeRen.BAW { }
namespace elbeRen.BlackScholes { }
namespace elbeRen.Binomial { }
namespace elbeRen.FiniteDifference { }
namespace elbeRen.FutureBinomial { }
namespace elbeRen.FutureBlackScholes { }
namespace elbeRen.FX.BlackScholes { }
