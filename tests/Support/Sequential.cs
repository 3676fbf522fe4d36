// The program keeps the logged-in user in one static (User.Current), so the test classes run one
// after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
