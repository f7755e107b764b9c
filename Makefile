test: bin/tests.exe
	MONO_REGISTRY_PATH=$$(mktemp -d) mono bin/tests.exe

bin/SCIF.dll: src/*.cs stubs/*.cs
	mkdir -p bin
	mcs -t:library -out:$@ $^

bin/tests.exe: tests/*.cs bin/SCIF.dll
	mcs -out:$@ -r:bin/SCIF.dll tests/*.cs
