# Builds the user32 stand-in, both programs and the tests, and runs the tests under Xvfb.
export LD_LIBRARY_PATH := $(CURDIR)/stubs:$(LD_LIBRARY_PATH)
export MONO_IOMAP := all
# The DSN of the tests' database (see README, Database view).
export ODBCINI ?= $(CURDIR)/tests/odbc.ini

stubs/libuser32.dll.so: stubs/user32.c
	gcc -shared -fPIC -O2 -o $@ $<

build: stubs/libuser32.dll.so
	dotnet build Projects.sln

# The tests keep their settings in a folder of their own, away from the user's.
test: build
	rm -rf tests/bin/home
	XDG_DATA_HOME=$(CURDIR)/tests/bin/home XDG_CONFIG_HOME=$(CURDIR)/tests/bin/home \
	xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test Projects.sln --no-build

logviewer: build
	mono 001_TelvizoDalteTroLogViewer/bin/Debug/net48/LogViewer.exe

syslogviewer: build
	mono 002_InterActiveSyslogViewer/bin/Debug/net48/InterActiveSyslogViewer.exe $(ARGS)

.PHONY: build test logviewer syslogviewer
