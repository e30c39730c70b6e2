#pragma warning disable


#pragma warning restore
