APP = src/bin/Debug/Galritro.exe
PRELOAD = LD_PRELOAD=$(CURDIR)/src/bin/Debug/libptyserial.so
TESTS = tests/bin/Galritro.Tests.dll

.PHONY: build test run

build:
	xbuild /nologo /verbosity:minimal src/Galritro.csproj

test:
	xbuild /nologo /verbosity:minimal tests/Galritro.Tests.csproj
	mkdir -p tests/bin/home/Desktop
	HOME=$(CURDIR)/tests/bin/home xvfb-run -a env $(PRELOAD) nunit-console -nologo -noresult $(TESTS)

run: build
	cd $(dir $(APP)) && $(PRELOAD) mono $(notdir $(APP))
