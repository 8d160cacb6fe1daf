// The metadata of the published service, written here when the service is published. The
// preview pages also work without it: they take the service from the folder they are in.
