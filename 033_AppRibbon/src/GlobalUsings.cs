// The namespaces where 027 builds the copies of galdaLio's StrategyContext, SuspendedStrategyData
// (galdaLio.Strategies) and PortfolioData (galdaLio.Portfolio) that 033's files name as galdaLio's.
global using galdaLio.Strategies;
global using galdaLio.Portfolio;
