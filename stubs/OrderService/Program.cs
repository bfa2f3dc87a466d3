// Stand-in for the order service: runs OrderServiceApp, e.g. with --urls http://localhost:5080.
using SERP.OrderService.Stub;

OrderServiceApp.Build(args).Run();
