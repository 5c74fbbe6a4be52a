using Xunit;

// The tests create forms and controls; libgdiplus and fontconfig under Mono are not safe when
// several test collections draw at the same time, so the collections run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
